namespace Cyriren.Presentation.Styles;

/// <summary>
/// <p>
/// The value tune the grid element. See: <a>
///     https://css-tricks.com/snippets/css/complete-guide-grid/#article-header-id-3
/// </a>
/// </p>
/// Grid line indexes start with 1.
/// </summary>
internal class GridItemStyle : Style
{
    /// <summary>
    /// Grid row start.
    /// </summary>
    public int GridRowStart
    {
        // Grid lines start at 1, so with 0 the line placement is invalid in CSS. The key stored is
        // "gridRowStart".
        set => Set(value);
    }

    /// <summary>
    /// Grid row end.
    /// </summary>
    public int GridRowEnd
    {
        // To span rows 1 to 2, set the start to 1 and the end to 3, because the end line is
        // exclusive.
        set => Set(value);
    }

    /// <summary>
    /// Grid column start.
    /// </summary>
    public int GridColumnStart
    {
        set => Set(value);
    }

    /// <summary>
    /// Grid column end.
    /// </summary>
    public int GridColumnEnd
    {
        // The key is "gridColumnEnd". An end that is not after the start gives CSS placement
        // rules, not a range check.
        set => Set(value);
    }

    /// <summary>
    /// Distribute content along the row axis (horizontal if the writing-mode is horizontal-tb). Overrides the grid
    /// container's <see cref="GridStyle.JustifyItems"/> property value.
    /// </summary>
    public GridItemsAlignment JustifySelf
    {
        // The key "justifySelf" comes from the property name, so renaming the property breaks the
        // CSS mapping.
        set => Set(value);
    }

    /// <summary>
    /// Distribute content along the column axis (vertical if the writing-mode is horizontal-tb). Overrides the grid
    /// container's <see cref="GridStyle.AlignItems"/> property value.
    /// </summary>
    public GridItemsAlignment AlignSelf
    {
        // The key "alignSelf" is the same as in FlexItemStyle, so one dictionary cannot hold both
        // meanings.
        set => Set(value);
    }
}
