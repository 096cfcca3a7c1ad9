using System.Text.Json;
using System.Text.Json.Serialization;

namespace Cyriren.Presentation.JsonConverters;

/// <summary>
/// Nullable boolean that is read from a JSON boolean or from its text ("true"/"false"); it is
/// written as a JSON boolean, or null when unset.
/// </summary>
internal class JsonBooleanConverter : JsonConverter<bool?>
{
    public override bool? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        return reader.TokenType switch
        {
            JsonTokenType.True => true,
            JsonTokenType.False => false,
            JsonTokenType.String => bool.Parse(reader.GetString()!),
            _ => null
        };
    }

    public override void Write(Utf8JsonWriter writer, bool? value, JsonSerializerOptions options)
    {
        if (value.HasValue)
            writer.WriteBooleanValue(value.Value);
        else
            writer.WriteNullValue();
    }
}
