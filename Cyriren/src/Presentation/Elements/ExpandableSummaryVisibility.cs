namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Collapsed and Expanded exclude each other. Only Always shows the summary in both states.
    /// </summary>
    public enum ExpandableSummaryVisibility
    {
        /// <summary>
        /// Always visible
        /// </summary>
        Always,

        /// <summary>
        /// Visible when <see cref="Expander.IsExpanded"/> is false
        /// </summary>
        Collapsed,

        /// <summary>
        /// Visible when <see cref="Expander.IsExpanded"/> is true
        /// </summary>
        Expanded
    }
}
