using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Where the subtitle of an expandable sits: under its title or beside it.
/// </summary>
[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum SubtitlePlacement
{
    Bottom,
    Right
}
