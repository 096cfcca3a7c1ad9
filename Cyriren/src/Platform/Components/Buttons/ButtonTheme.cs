namespace Cyriren.Platform.Components.Buttons;

internal record ButtonTheme
{
    /// <summary>
    /// Default color.
    /// </summary>
    public PaletteColor DefaultColor { get; init; } = DefaultTheme.Button.DefaultColor;

    /// <summary>
    /// The "blended" background color is obtained by applying this factor to the background color and combining it
    /// with the color of a <c>Layer03</c>.
    /// </summary>
    public double SoftAlphaFactor { get; init; } = DefaultTheme.Button.SoftAlphaFactor;

    /// <summary>
    /// Sizes options.
    /// </summary>
    public ButtonSizesOptions Sizes { get; init; } = new ButtonSizesOptions();
}

internal record ButtonSizeOptions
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

internal record ButtonSizesOptions
{
    /// <summary>
    /// Variant "large" appearance options.
    /// </summary>
    public ButtonSizeOptions Lg { get; init; } = DefaultTheme.Button.Sizes.Large;

    /// <summary>
    /// Variant "medium" appearance options.
    /// </summary>
    public ButtonSizeOptions Md { get; init; } = DefaultTheme.Button.Sizes.Medium;

    /// <summary>
    /// Variant "small" appearance options.
    /// </summary>
    public ButtonSizeOptions Sm { get; init; } = DefaultTheme.Button.Sizes.Small;
}
