/*
 * Writes a CustomEnum as the string returned by its ToString. Reading is not supported and always
 * throws NotSupportedException.
 */
using Cyriren.Platform.ViewStates;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Cyriren;

class CustomEnumJsonConverter<T> : JsonConverter<T>
	where T : CustomEnum<T>
{
	public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		throw new NotSupportedException();
	}

	public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
	{
		writer.WriteStringValue(value?.ToString());
	}
}
