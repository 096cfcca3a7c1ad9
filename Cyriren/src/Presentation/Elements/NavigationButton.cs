/*
 * Describes one navigation entry: its caption, icon, selected and accent flags, an indicator
 * counter with its level, and a delegate that creates the target page. Each setter stores the new
 * value and raises PropertyChanged only when it differs, either directly or through SetProperty.
 * The button holds no navigation logic of its own; the internal Navigate action is only stored
 * here.
 */
using Cyriren.Presentation.Elements.Internal;
using System;

namespace Cyriren.Presentation.Elements
{
    public class NavigationButton
        : Interactive, IText, IHidden
    {
        private Func<Page> _createPageDelegate;
        private string _text;
        private bool _selected;
        private bool _accent;
        private PanelIconType _icon;
        private int _indicatorCounter;
        private IndicatorLevel _indicatorLevel;

        public NavigationButton()
        {
        }

        public NavigationButton(string text)
        {
            Text = text;
        }

        public Func<Page> CreatePageDelegate
        {
            get
            {
                return _createPageDelegate;
            }

            set
            {
                if (_createPageDelegate == value)
                    return;

                _createPageDelegate = value;
                FirePropertyChanged(nameof(CreatePageDelegate));
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification, unlike the other members.
        /// </summary>
        internal Action Navigate { get; set; }

        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                if (_text == value)
                    return;

                _text = value;
                FirePropertyChanged(nameof(Text));
            }
        }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        /// <summary>
        /// Internal, so code outside this assembly cannot read or set the accent.
        /// </summary>
        internal bool Accent
        {
            get
            {
                return _accent;
            }

            set
            {
                if (_accent == value)
                    return;

                _accent = value;
                FirePropertyChanged(nameof(Accent));
            }
        }

        public PanelIconType Icon
        {
            get
            {
                return _icon;
            }

            set
            {
                if (_icon == value)
                    return;

                _icon = value;
                FirePropertyChanged(nameof(Icon));
            }
        }

        public int IndicatorCounter
        {
            get
            {
                return _indicatorCounter;
            }

            set
            {
                if (_indicatorCounter == value)
                    return;

                _indicatorCounter = value;
                FirePropertyChanged(nameof(IndicatorCounter));
            }
        }

        public IndicatorLevel IndicatorLevel
        {
            get
            {
                return _indicatorLevel;
            }

            set
            {
                if (_indicatorLevel == value)
                    return;

                _indicatorLevel = value;
                FirePropertyChanged(nameof(IndicatorLevel));
            }
        }

        /// <summary>
        /// Re-exposes the base Hidden under new with the same behavior; reads and writes go
        /// straight to the base property.
        /// </summary>
        public new bool Hidden
        {
            get
            {
                return base.Hidden;
            }

            set
            {
                base.Hidden = value;
            }
        }
    }
}
