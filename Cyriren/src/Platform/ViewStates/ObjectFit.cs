namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Fixed set of image fit modes, each pairing a wire string with a numeric id.
/// </summary>
internal class ObjectFit : CustomEnum<ObjectFit>
{
    /// <summary>
    /// The constructor is private, so only the static instances below can exist.
    /// </summary>
    private ObjectFit(string value, int id)
    {
        this._value = value;
        this._id = id;
    }

    public static readonly ObjectFit None = new("none", 0);

    public static readonly ObjectFit Contain = new("contain", 1);

    public static readonly ObjectFit Cover = new("cover", 2);

    public static readonly ObjectFit Fill = new("fill", 3);

    public static readonly ObjectFit ScaleDown = new("scale-down", 4);
}
