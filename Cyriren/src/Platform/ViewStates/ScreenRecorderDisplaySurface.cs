using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// The kind of surface the browser offers first for screen capture; Browser goes out as "browser".
/// </summary>
[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum ScreenRecorderDisplaySurface
{
    Browser,
    Monitor,
    Window
}
