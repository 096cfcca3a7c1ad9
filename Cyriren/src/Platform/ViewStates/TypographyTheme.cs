namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Typography settings whose colour and font family fall back to the default theme unless
/// overridden in an initializer.
/// </summary>
record TypographyTheme {
    public TypographyColor Color { get; init; } = DefaultTheme.Typography.Color;
    public string DefaultFontFamily { get; init; } = DefaultTheme.Typography.FontFamily;
}
