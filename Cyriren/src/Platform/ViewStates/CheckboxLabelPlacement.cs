using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Side of the box the checkbox label is drawn on; Right is the unset value.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum CheckboxLabelPlacement
{
    Right,
    Left
}
