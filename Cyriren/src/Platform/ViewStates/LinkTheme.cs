namespace Cyriren.Platform.ViewStates
{
    internal record LinkTheme
    {
        public PaletteColor Color { get; init; } = DefaultTheme.Link.LinkColor;
        /// <summary>
        /// The underline uses the link colour at this opacity, 0.4 by default.
        /// </summary>
        public double UnderlineAlphaFactor { get; init; } = DefaultTheme.Link.UnderlineAlphaFactor;
    }
}
