using Cyriren.Presentation.Elements.Internal;
using System;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents an element that displays the Html text.
    /// </summary>
    public class HtmlViewer : Control, ICaption
    {
        /// <summary>
        /// Shows Html and forwards link clicks to HandleLinkClickDelegate.
        /// </summary>
        string _caption;
        string _html;
        Action<string> _handleLinkClickDelegate;

        /// <summary>
        /// Creates an element that displays a HTML document.
        /// </summary>
        /// <param name="caption">The caption of the element.</param>
        public HtmlViewer(string caption = null)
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
        /// HTML formatted with CSS.
        /// </summary> 
        public string Html
        {
            get => _html;
            set => SetProperty(ref _html, value, nameof(Html));
        }

        public Action<string> HandleLinkClickDelegate
        {
            get => _handleLinkClickDelegate;
            set => SetProperty(ref _handleLinkClickDelegate, value, nameof(HandleLinkClickDelegate));
        }

        /// <summary>
        /// Shows at most the first 30 characters; null Html prints as empty.
        /// </summary>
        public override string ToString() => $"[{nameof(HtmlViewer)}: Html={(Html ?? "")[..Math.Min(30, (Html ?? "").Length)]}]";

        /// <summary>
        /// Does nothing when no handler is set.
        /// </summary>
        internal void OnLinkClicked(string link) => HandleLinkClickDelegate?.Invoke(link);
    }

}
