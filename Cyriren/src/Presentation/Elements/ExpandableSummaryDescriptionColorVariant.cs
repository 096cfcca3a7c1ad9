namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines what color the description is.
    /// </summary>
    public enum ExpandableSummaryDescriptionColorVariant
    {
        /// <summary>
        /// Default color
        /// </summary>
        Default,

        /// <summary>
        /// Primary color
        /// </summary>
        Primary,

        /// <summary>
        /// Secondary color
        /// </summary>
        Secondary,

        /// <summary>
        /// Accent color
        /// </summary>
        Accent,

        /// <summary>
        /// Secondary accent color
        /// </summary>
        SecondaryAccent,

        /// <summary>
        /// Neutral color
        /// </summary>
        Neutral,

        /// <summary>
        /// Info color
        /// </summary>
        Info,

        /// <summary>
        /// Success color
        /// </summary>
        Success,

        /// <summary>
        /// Warning color
        /// </summary>
        Warning,

        /// <summary>
        /// Danger color
        /// </summary>
        Danger
    }
}
