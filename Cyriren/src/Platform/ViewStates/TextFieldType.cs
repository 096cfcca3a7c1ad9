using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Kind of text input; written with a lowered first letter, so the names read as the HTML
/// input types ("text", "password").
/// </summary>
[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum TextFieldType
{
    Text,
    Password
}
