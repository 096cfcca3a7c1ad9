namespace Cyriren.Platform.ViewStates;

internal record RadioTheme
{
    public PaletteColor DefaultColor { get; init; }

    public RadioSizes Sizes { get; init; }

    public RadioTheme()
    {
        DefaultColor = DefaultTheme.Radio.DefaultColor;
        // Builds a fresh RadioSizes, which fills every size from the default theme.
        Sizes = new();
    }
}

/// <summary>
/// All five members are required, so each size must be fully specified when built directly.
/// </summary>
internal record RadioSizeOptions
{
    public required FontProperties LabelFont { get; init; }

    public required string InputSize { get; init; }

    public required int GapFactor { get; init; }

    public required string BorderWidth { get; init; }

    public required string BorderWidthChecked { get; init; }
}

internal record RadioSizes
{
    public RadioSizeOptions Lg { get; init; }

    public RadioSizeOptions Md { get; init; }

    public RadioSizeOptions Sm { get; init; }

    /// <summary>
    /// Each size starts from the default theme entry; an initializer can replace any single size.
    /// </summary>
    public RadioSizes()
    {
        Lg = DefaultTheme.Radio.Sizes.Large;
        Md = DefaultTheme.Radio.Sizes.Medium;
        Sm = DefaultTheme.Radio.Sizes.Small;
    }
}
