namespace Cyriren.Presentation.Styles;

/// <summary>
/// The value tune the Flexbox container. See: https://css-tricks.com/snippets/css/a-guide-to-flexbox/
/// </summary>
internal class FlexStyle : Style
{
    /// <summary>
    /// display is always set first, so every flex style emits "display: flex" even when no other
    /// property is set.
    /// </summary>
    public FlexStyle() => this["display"] = "flex";

    /// <summary>
    /// Space between children.
    /// </summary>
    public int Gap
    {
        // The raw int is stored with no unit, so the unit is left to whatever consumes the
        // dictionary.
        set => Set(value);
    }

    /// <summary>
    /// Flex direction.
    /// </summary>
    public FlexDirection FlexDirection
    {
        // The enum member name is stored as text, so for example Row becomes "Row". Renaming an
        // enum member changes the emitted value.
        set => SetProperty("flex-direction", value.ToString());
    }

    /// <summary>
    /// Flex wrap.
    /// </summary>
    public FlexWrap FlexWrap
    {
        // This is stored as enum text like FlexDirection. The other enum setters store the value
        // itself, and that can serialize differently.
        set => SetProperty("flex-wrap", value.ToString());
    }

    /// <summary>
    /// Aligns container's items when the items do not use all available space on the main-axis.
    /// </summary>
    public FlexJustifyContent JustifyContent
    {
        set => Set(value);
    }

    /// <summary>
    /// Aligns container's items when the items do not use all available space on the cross-axis.
    /// </summary>
    public FlexAlignItems AlignItems
    {
        set => Set(value);
    }
}
