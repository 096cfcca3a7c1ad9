/*
 * A tab header with text, a counter, a selected flag and lazily built content. The content comes
 * from CreateContentDelegate and can be cached in a private property; assigning a new non-null
 * delegate finishes and detaches any cached content, so the next cached request rebuilds it.
 */
using System;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents an elements of tab.
    /// </summary>
    public class Tab : Element, IHidden
    {
        string _text;
        int _counterIndicator;
        bool _selected;
        /// <summary>
        /// Holds content only after CreateContent(true) has built it.
        /// </summary>
        Element Content { get; set; }

        Func<Element> _createContentDelegate;

        public Tab(string text)
        {
            _text = text;
        }

        public string Text
        {
            get => _text;
            set
            {
                if (_text == value)
                    return;

                _text = value;
                FirePropertyChanged(nameof(Text));
            }
        }

        public int CounterIndicator
        {
            get => _counterIndicator;
            set
            {
                if (_counterIndicator == value)
                    return;

                _counterIndicator = value;
                FirePropertyChanged(nameof(CounterIndicator));
            }
        }

        public new bool Hidden
        {
            get => base.Hidden;
            set => base.Hidden = value;
        }

        public bool Selected
        {
            get => _selected;
            set
            {
                if (_selected == value)
                    return;

                _selected = value;
                FirePropertyChanged(nameof(Selected));
            }
        }

        public Func<Element> CreateContentDelegate
        {
            get => _createContentDelegate;
            set
            {
                if (_createContentDelegate == value)
                    return;

                _createContentDelegate = value;

                // Setting the delegate to null keeps the cached content.
                if (value is not null)
                {
                    if (Content is not null)
                    {
                        Content.Finish();
                        Content.Parent = null;
                    }
                    Content = null;
                }

                FirePropertyChanged(nameof(CreateContentDelegate));
            }
        }

        internal Element CreateContent(bool cache)
        {
            // A cached request with content already built does not call the delegate again.
            if (cache && Content != null)
                return Content;

            var newContent = CreateContentDelegate?.Invoke();
            // A missing delegate or a null result returns null and leaves any existing cache
            // untouched.
            if (newContent is null)
                return null;

            // Uncached requests return fresh content without storing it, so the cached content, if
            // any, is kept.
            if (!cache)
                return newContent;

            Content = newContent;
            return newContent;
        }
    }
}
