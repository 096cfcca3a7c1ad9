/*
 * Preload options for a media player, written to JSON by the view-state enum converter.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum MediaPlayerPreload
{
    Auto,
    Metadata,
    None
}
