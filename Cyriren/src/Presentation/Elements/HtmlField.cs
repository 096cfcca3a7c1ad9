/*
 * Captioned control holding an HTML string. Link clicks reported through OnLinkClicked go to
 * HandleLinkClickDelegate, and each property raises PropertyChanged only when its value changes.
 */
using System;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    public class HtmlField : Control, ICaption
    {
        public HtmlField(string caption = null)
        {
            // The field is written directly, so construction raises no change notification.
            _caption = caption;
        }

        private string _caption;

        public string Caption
        {
            get { return _caption; }
            set
            {
                if (_caption == value)
                    return;
                _caption = value;
                FirePropertyChanged(nameof(Caption));
            }
        }

        private string _html;

        public string Html
        {
            get { return _html; }
            set
            {
                if (_html == value)
                    return;
                _html = value;
                FirePropertyChanged(nameof(Html));
            }
        }

        private Action<string> _handleLinkClickDelegate;

        public Action<string> HandleLinkClickDelegate
        {
            get { return _handleLinkClickDelegate; }
            set
            {
                if (_handleLinkClickDelegate == value)
                    return;
                _handleLinkClickDelegate = value;
                FirePropertyChanged(nameof(HandleLinkClickDelegate));
            }
        }

        private bool _limitedHeight;

        /// <summary>
        /// Internal, so callers outside the assembly cannot limit the height.
        /// </summary>
        internal bool LimitedHeight
        {
            get { return _limitedHeight; }
            set
            {
                if (_limitedHeight == value)
                    return;
                _limitedHeight = value;
                FirePropertyChanged(nameof(LimitedHeight));
            }
        }

        public override string ToString()
        {
            // Null Html prints as empty and at most 30 characters are shown; for example, a
            // 100-character string shows its first 30, and a 12-character one shows all 12.
            var text = Html ?? "";
            return String.Format("[HtmlField: Html={0}]", text.Substring(0, Math.Min(30, text.Length)));
        }

        internal void OnLinkClicked(string link)
        {
            // With no delegate set, the click is dropped.
            HandleLinkClickDelegate?.Invoke(link);
        }
    }
}
