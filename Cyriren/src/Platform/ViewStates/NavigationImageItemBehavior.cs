using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// What a navigation image item (the application logo) does when clicked: nothing, or navigate
/// to its target.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum NavigationImageItemBehavior
{
    None,
    Navigate
}
