namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines which navigation region receives the accent.
    /// </summary>
    public enum NavigationAccentTarget
    {
        /// <summary>
        /// Has the same members as the view-state ThemeDescriptorNavigationAccentTarget.
        /// </summary>
        Side,
        Top
    }
}
