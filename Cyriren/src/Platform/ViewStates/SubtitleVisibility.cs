using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// When the subtitle of an expandable is shown; the same members as
/// ExpandableSummaryVisibility.
/// </summary>
[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum SubtitleVisibility
{
    Always,
    Collapsed,
    Expanded
}
