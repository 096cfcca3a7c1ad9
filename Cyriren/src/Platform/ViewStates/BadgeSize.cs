using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Size of a badge view state; written with a lowered first letter ("md", "sm"), the same keys as
/// the sizes of the badge theme. The element's BadgeSize (Normal, Thin) is another type.
/// </summary>
[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum BadgeSize
{
    Md,
    Sm
}
