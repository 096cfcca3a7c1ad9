/*
 * View-state form of the navigation region, side or top, that takes the accent.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates
{
    [JsonConverter(typeof(JsonViewStateEnumConverter))]
    internal enum ThemeDescriptorNavigationAccentTarget
    {
        Side,
        Top
    }
}
