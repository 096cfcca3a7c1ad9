using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Where a field shows its attention mark; the same members as TextFieldAttentionPlacement,
/// written with a lowered first letter.
/// </summary>
[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum FieldAttentionPlacement
{
    Inline,
    Label
}
