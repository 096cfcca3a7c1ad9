using Cyriren.Presentation.Elements.Internal;
using System;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents an element that displays the Markdown text.
    /// </summary>
    public class MarkdownViewer : Control, ICaption
    {
        /// <summary>
        /// Holds Markdown text for display, with a caption.
        /// </summary>
        string _caption;
        string _markdown;

        /// <summary>
        /// Creates an element that displays a Markdown document.
        /// </summary>
        /// <param name="caption">The caption of the element.</param>
        public MarkdownViewer(string caption = null)
        {
            _caption = caption;
        }

        /// <summary>
        /// A brief description of what is displayed on the screen.
        /// </summary>
        public string Caption
        {
            get => _caption;
            set => SetProperty(ref _caption, value, nameof(Caption));
        }

        /// <summary>
        /// Markdown text.
        /// </summary> 
        public string Markdown
        {
            get => _markdown;
            set => SetProperty(ref _markdown, value, nameof(Markdown));
        }

        /// <summary>
        /// Truncates to 30 characters; null prints as empty. The label reads "Html" although the
        /// text shown is Markdown.
        /// </summary>
        public override string ToString() => $"[{nameof(MarkdownViewer)}: Html={(Markdown ?? "")[..Math.Min(30, (Markdown ?? "").Length)]}]";
    }

}
