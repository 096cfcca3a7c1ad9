namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines how wide the video is displayed
    /// </summary>
    public enum VideoPlayerWidth
    {
        /// <summary>
        /// The video takes part of the page.
        /// </summary>
        Default,
        /// <summary>
        /// The video is displayed with it's original width but may shrink do to page width restrictions
        /// </summary>
        Original,
        /// <summary>
        /// The video takes up the full width of the page but can be small if the page is small.
        /// </summary>
        FitPage,
        /// <summary>
        /// The video is displayed taking up the entire page by expanding outside of it's bounds
        /// </summary>
        Extended,
    }
}
