using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates
{
    internal record FileLabelTheme
    {
        /// <summary>
        /// Defaults to the shared instance; replace it with a new FontProperties rather than
        /// changing it.
        /// </summary>
        public FontProperties ExtensionFont { get; init; } = DefaultTheme.FileLabel.ExtensionFont;
    }
}
