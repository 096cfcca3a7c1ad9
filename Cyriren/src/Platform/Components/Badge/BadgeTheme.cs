namespace Cyriren.Platform.Components.Badge;

internal record BadgeTheme
{
    /// <summary>
    /// Default color.
    /// </summary>
    public PaletteColor DefaultColor { get; init; } = DefaultTheme.Badge.DefaultColor;

    /// <summary>
    /// The transparent background color is obtained by applying this factor to the background text color.
    /// </summary>
    public double SoftAlphaFactor { get; init; } = DefaultTheme.Badge.SoftAlphaFactor;

    /// <summary>
    /// Sizes options.
    /// </summary>
    public BadgeSizesOptions Sizes { get; init; } = new BadgeSizesOptions();
}

internal record BadgeSizeOptions
{
    /// <summary>
    /// Font options.
    /// </summary>
    public required FontProperties Font { get; init; }

    /// <summary>
    /// Height scaling factor (as a power of two).
    /// </summary>
    public required string Height { get; init; }

    /// <summary>
    /// Total padding and spacing factor.
    /// </summary>
    public int SpaceFactor { get; init; }
}

internal record BadgeSizesOptions
{
    /// <summary>
    /// Variant "medium" appearance options.
    /// </summary>
    public BadgeSizeOptions Md { get; init; } = DefaultTheme.Badge.Sizes.Medium;

    /// <summary>
    /// Variant "small" appearance options.
    /// </summary>
    public BadgeSizeOptions Sm { get; init; } = DefaultTheme.Badge.Sizes.Small;
}
