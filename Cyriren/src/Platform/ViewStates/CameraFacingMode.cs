using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Which camera the browser is asked for; sent through the view-state enum converter, so User goes
/// out as "user".
/// </summary>
[JsonConverter(typeof(JsonViewStateEnumConverter))]
internal enum CameraFacingMode
{
    User,
    Environment,
    Left,
    Right
}
