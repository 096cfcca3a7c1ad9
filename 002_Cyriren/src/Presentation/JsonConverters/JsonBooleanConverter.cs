using System.Text.Json;
using System.Text.Json.Serialization;

namespace Cyriren.Presentation.JsonConverters
{
    /// <summary>
    /// Nullable boolean written as a JSON boolean or null; on reading, the strings "true" and
    /// "false" are accepted as well as the literals.
    /// </summary>
    internal class JsonBooleanConverter : JsonConverter<bool?>
    {
        public override bool? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.True:
                    return true;
                case JsonTokenType.False:
                    return false;
                case JsonTokenType.Null:
                    return null;
                case JsonTokenType.String when bool.TryParse(reader.GetString(), out var value):
                    return value;
                default:
                    throw new JsonException();
            }
        }

        public override void Write(Utf8JsonWriter writer, bool? value, JsonSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteBooleanValue(value.Value);
        }
    }
}
