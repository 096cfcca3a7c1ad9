/*
 * Defines the fixed set of content width variants for a scroll layout, each a named instance
 * holding a string value and an id.
 */
namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonCustomEnumConverter<ScrollLayoutContentWidthVariant>))]
internal sealed class ScrollLayoutContentWidthVariant : CustomEnum<ScrollLayoutContentWidthVariant>
{
    public static readonly ScrollLayoutContentWidthVariant Fill = new("fill", 0);
    public static readonly ScrollLayoutContentWidthVariant MaxContent = new("max-content", 1);

    /// <summary>
    /// Private, so Fill and MaxContent are the only two instances.
    /// </summary>
    private ScrollLayoutContentWidthVariant(string value, int id)
    {
        _value = value;
        _id = id;
    }
}
