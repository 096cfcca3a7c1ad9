/*
 * Defines the fixed set of scroll layout height modes, each a named instance holding a string
 * value and an id.
 */
namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonCustomEnumConverter<ScrollLayoutHeightMode>))]
internal sealed class ScrollLayoutHeightMode : CustomEnum<ScrollLayoutHeightMode>
{
    public static readonly ScrollLayoutHeightMode Fill = new("fill", 0);
    public static readonly ScrollLayoutHeightMode Content = new("content", 1);

    /// <summary>
    /// Private, so Fill and Content are the only two instances.
    /// </summary>
    private ScrollLayoutHeightMode(string value, int id)
    {
        _value = value;
        _id = id;
    }
}
