namespace Cyriren.Platform.ViewStates;

internal record PaletteOptions
{
    public PaletteColor Primary { get; init; }

    public PaletteColor Secondary { get; init; }

    public PaletteColor Success { get; init; }

    public PaletteColor Warning { get; init; }

    public PaletteColor Danger { get; init; }

    public PaletteColor Neutral { get; init; }

    public PaletteBackgroundColor Background { get; init; }

    /// <summary>
    /// Primary and Secondary get no default here and stay null unless set through an initializer.
    /// </summary>
    public PaletteOptions()
    {
        // The other five entries start from the default theme, so a caller overrides only what
        // changes.
        Success = DefaultTheme.Palette.Success;
        Warning = DefaultTheme.Palette.Warning;
        Danger = DefaultTheme.Palette.Danger;
        Neutral = DefaultTheme.Palette.Neutral;
        Background = DefaultTheme.Palette.Background;
    }
}
