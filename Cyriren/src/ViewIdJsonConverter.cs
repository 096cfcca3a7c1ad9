/*
 * Stores a ViewId as a bare JSON integer through its int conversion, and reads it back by wrapping
 * the token's Int32 in a new ViewId.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Cyriren;

class ViewIdJsonConverter : JsonConverter<ViewId>
{
	public override ViewId Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
        return new ViewId(reader.GetInt32());
    }

	public override void Write(Utf8JsonWriter writer, ViewId value, JsonSerializerOptions options)
	{
        writer.WriteNumberValue((int)value);
    }
}
