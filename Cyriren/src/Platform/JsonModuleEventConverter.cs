/*
 * Lets System.Text.Json read ModuleEvent values through ModuleEventDeserializer; writing throws
 * NotSupportedException.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform
{
	internal class JsonModuleEventConverter : JsonConverter<ModuleEvent>
	{
		public override ModuleEvent Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			// The element is buffered with default options. FromJson returns null when moduleId or
			// type is missing, and that null becomes a JsonException.
			var json = JsonSerializer.Deserialize<JsonElement>(ref reader, (JsonSerializerOptions?)null);
			return ModuleEventDeserializer.FromJson(json)
				?? throw new JsonException("ModuleEvent is missing required 'moduleId' or 'type' field.");
		}

		public override void Write(Utf8JsonWriter writer, ModuleEvent value, JsonSerializerOptions options)
		{
			throw new NotSupportedException();
		}
	}
}
