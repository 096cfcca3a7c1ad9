using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Look of a navigation bar: the default surface or the accent colour (see the theme's
/// navigation accent target).
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum NavigationBarVariant
{
    Default,
    Accent
}
