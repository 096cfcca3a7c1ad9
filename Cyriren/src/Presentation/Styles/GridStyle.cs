namespace Cyriren.Presentation.Styles;

/// <summary>
/// <p>
/// The value tune the grid container. See: <a>
///     https://css-tricks.com/snippets/css/complete-guide-grid/#article-header-id-3
/// </a>
/// </p>
/// Grid line indexes start with 1.
/// </summary>
internal class GridStyle : Style
{
    /// <summary>
    /// The constructor seeds "display: grid". Merging a FlexStyle into it afterwards overwrites
    /// display with "flex".
    /// </summary>
    public GridStyle() => this["display"] = "grid";

    /// <summary>
    /// Defines the columns of the grid with a space-separated list of values.
    /// </summary>
    public string GridTemplateColumns
    {
        // The text is passed through as written, for example "1fr 2fr auto". A null removes the
        // key instead of storing it.
        set => Set(value);
    }

    /// <summary>
    /// Defines the rows of the grid with a space-separated list of values.
    /// </summary>
    public string GridTemplateRows
    {
        set => Set(value);
    }

    /// <summary>
    /// Grid column gap.
    /// </summary>
    public int ColumnGap
    {
        // Gaps are stored as unitless ints. ColumnGap and RowGap use separate keys, and a single
        // "gap" value would not cover them.
        set => Set(value);
    }

    /// <summary>
    /// Grid row gap.
    /// </summary>
    public int RowGap
    {
        set => Set(value);
    }

    /// <summary>
    /// Distribute content along the row axis (horizontal if the writing-mode is horizontal-tb).
    /// </summary>
    public GridItemsAlignment JustifyItems
    {
        // The key "justifyItems" is the default that GridItemStyle.JustifySelf overrides for each
        // item.
        set => Set(value);
    }

    /// <summary>
    /// Distribute content along the column axis (vertical if the writing-mode is horizontal-tb).
    /// </summary>
    public GridItemsAlignment AlignItems
    {
        set => Set(value);
    }

    /// <summary>
    /// Distribute content along the row axis (horizontal if the writing-mode is horizontal-tb). Justifies items within
    /// the content area in situations where the items do not use all available space.
    /// </summary>
    public GridContentAlignment JustifyContent
    {
        // Content alignment takes effect only when the tracks do not fill the container.
        set => Set(value);
    }

    /// <summary>
    /// Distribute content along the column axis (vertical if the writing-mode is horizontal-tb). Justifies items
    /// within the content area in situations where the items do not use all available space.
    /// </summary>
    public GridContentAlignment AlignContent
    {
        // The key "alignContent" is separate from "alignItems", and both may be present.
        set => Set(value);
    }
}
