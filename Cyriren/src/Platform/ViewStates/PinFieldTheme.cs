namespace Cyriren.Platform.ViewStates;

internal record PinFieldTheme
{
    public int SpaceFactor { get; init; }

    public int GapFactor { get; init; }

    /// <summary>
    /// Both factors start from the default theme, so overriding one keeps the other's default
    /// value.
    /// </summary>
    public PinFieldTheme()
    {
        SpaceFactor = DefaultTheme.PinField.SpaceFactor;
        GapFactor = DefaultTheme.PinField.GapFactor;
    }
}
