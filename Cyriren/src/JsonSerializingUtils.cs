/*
 * JSON converters: ViewId travels as a plain integer, and CustomEnum values are written as their
 * ToString text but cannot be read back.
 */
using Cyriren.Platform.ViewStates;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Cyriren
{
	internal class JsonViewIdConverter : JsonConverter<ViewId>
	{
		public override ViewId Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			// The token must be a JSON number that fits in an int.
			return new(reader.GetInt32());
		}

		public override void Write(Utf8JsonWriter writer, ViewId value, JsonSerializerOptions options)
		{
			writer.WriteNumberValue(value);
		}
	}

	internal class JsonCustomEnumConverter<T> : JsonConverter<T> where T : CustomEnum<T>
	{
		public override T? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			throw new NotSupportedException();
		}

		public override void Write(Utf8JsonWriter writer, T? value, JsonSerializerOptions options)
		{
			writer.WriteStringValue(value?.ToString());
		}
	}
}
