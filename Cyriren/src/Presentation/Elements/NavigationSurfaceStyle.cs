namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines the visual style of a navigation surface.
    /// </summary>
    public enum NavigationSurfaceStyle
    {
        /// <summary>
        /// Default is the zero value, so an unset style reads as Default.
        /// </summary>
        Default,
        AccentLine
    }
}
