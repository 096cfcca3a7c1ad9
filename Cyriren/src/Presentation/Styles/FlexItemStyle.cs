namespace Cyriren.Presentation.Styles;

/// <summary>
/// The value tune the Flexbox parent. See: https://css-tricks.com/snippets/css/a-guide-to-flexbox/
/// </summary>
internal class FlexItemStyle : Style
{
    /// <summary>
    /// Controls the numerical order in which the items on a Flexbox are presented.
    /// </summary>
    public int Order
    {
        // Set takes the key from the property name through CallerMemberName, so this stores
        // "order". A rename here changes the style key that is emitted.
        set => Set(value);
    }

    /// <summary>
    /// This item's ability to grow in width from its preferred <c>flex-basis</c>.
    /// </summary>
    public int FlexGrow
    {
        // The stored key is "flexGrow", the property name with its first letter lowered.
        set => Set(value);
    }

    /// <summary>
    /// Determines the preferred size of an item before the remaining space is distributed.
    /// </summary>
    public FlexBasis FlexBasis
    {
        // FlexBasis is stored as an object and not converted to a string, so whatever serializes
        // the dictionary decides its format.
        set => Set(value);
    }

    /// <summary>
    /// Overrides any inherited <c>align-items</c> value.
    /// </summary>
    public FlexAlignItems AlignSelf
    {
        // The key "alignSelf" is shared in name with GridItemStyle.AlignSelf, so merging the two
        // styles lets the later one win.
        set => Set(value);
    }
}
