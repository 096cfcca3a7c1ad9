/*
 * Converts Color to and from JSON strings: reading parses hex text, and writing emits the HTML
 * color form.
 */
using Cyriren.Presentation.Elements;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Cyriren
{
	internal class JsonColorConverter : JsonConverter<Color>
	{
		public override Color? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			var val = reader.GetString()!;
			return val is not null ? Color.FromHex(val) : null;
		}

		public override void Write(Utf8JsonWriter writer, Color? value, JsonSerializerOptions options)
		{
			// A null color hands null to the writer.
			writer.WriteStringValue(value?.ToHtmlColor());
		}
	}
}
