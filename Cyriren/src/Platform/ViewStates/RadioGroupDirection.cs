using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Layout of the radio options; the same members as the element's RadioButtonsGroupDirection,
/// so Vertical is the unset value.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum RadioGroupDirection
{
    Vertical,
    Horizontal
}
