using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Whether the cursor is captured with the screen; Always goes out as "always".
/// </summary>
[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum ScreenRecorderCursor
{
    Always,
    Motion,
    Never
}
