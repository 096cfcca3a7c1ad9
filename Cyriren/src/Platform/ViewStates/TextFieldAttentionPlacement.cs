/*
 * Says where a text field's attention marker goes; serialized by JsonViewStateEnumConverter.
 */
using System.Text.Json.Serialization;


namespace Cyriren.Platform.ViewStates
{
    [JsonConverter(typeof(JsonViewStateEnumConverter))]
    internal enum TextFieldAttentionPlacement
    {
        Inline,
        Label,
    }
}
