using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Defines the main layout navigation kind.
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<MainLayoutNavigationKind>))]
internal class MainLayoutNavigationKind : CustomEnum<MainLayoutNavigationKind>
{
    /// <summary>
    /// The private constructor keeps the navigation kinds limited to the static fields below.
    /// </summary>
    private MainLayoutNavigationKind(string value, int id)
    {
        _value = value;
        // Side and Top each get their own id; a new kind needs a new id alongside its own string.
        _id = id;
    }

    /// <summary>
    /// Gets navigation in the vertical (side) bar.
    /// </summary>
    public static readonly MainLayoutNavigationKind Side = new("side", 0);

    /// <summary>
    /// Gets navigation in the horizontal (top) bar.
    /// </summary>
    public static readonly MainLayoutNavigationKind Top = new("top", 1);
}
