using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Placement values are written to JSON by the custom enum converter as their strings, such as
/// "bottom-start".
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<PlacementType>))]
internal class PlacementType : CustomEnum<PlacementType>
{
    /// <summary>
    /// The constructor is private, so only the static instances below can exist. Each id is unique,
    /// from 0 to 12.
    /// </summary>
    private PlacementType(string value, int id)
    {
        this._value = value;
        this._id = id;
    }

    public static readonly PlacementType BottomStart = new("bottom-start", 0);

    public static readonly PlacementType BottomEnd = new("bottom-end", 1);

    public static readonly PlacementType BottomCenter = new("bottom-center", 2);

    public static readonly PlacementType TopStart = new("top-start", 3);

    public static readonly PlacementType TopEnd = new("top-end", 4);

    public static readonly PlacementType TopCenter = new("top-center", 5);

    public static readonly PlacementType LeftStart = new("left-start", 6);

    public static readonly PlacementType LeftEnd = new("left-end", 7);

    public static readonly PlacementType LeftCenter = new("left-center", 8);

    public static readonly PlacementType RightStart = new("right-start", 9);

    public static readonly PlacementType RightEnd = new("right-end", 10);

    public static readonly PlacementType RightCenter = new("right-center", 11);

    public static readonly PlacementType Center = new("center", 12);
}
