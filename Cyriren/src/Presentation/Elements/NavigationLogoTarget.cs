namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines where a logo appears in the chrome of a page.
    /// </summary>
    public enum NavigationLogoTarget
    {
        /// <summary>
        /// Uses the theme's configured navigation side.
        /// </summary>
        Auto,

        /// <summary>
        /// Applies the logo to the side navigation rail.
        /// </summary>
        Side,

        /// <summary>
        /// Applies the logo to the top navigation bar.
        /// </summary>
        Top
    }
}
