/*
 * Toggle button: its default action flips Pushed, and each flip notifies both Pushed and
 * ISwitcher.On, then calls PushActionDelegate when the button becomes pushed or PopActionDelegate
 * when it is released. Style is converted between PushButtonStyle and the base ButtonStyle.
 */
using Cyriren.Presentation.Elements.Internal;
using System;

namespace Cyriren.Presentation.Elements
{
    public class PushButton
        : ButtonBase, ISwitcher
    {
        private bool _pushed;

        public PushButton()
        {
            // The toggle is installed as ActionDelegate, so assigning another ActionDelegate later
            // replaces the toggle behavior.
            ActionDelegate = () => { Pushed = !Pushed; };
        }

        public PushButton(IconType iconType)
            : base(iconType)
        {
            ActionDelegate = () => { Pushed = !Pushed; };
        }

        public new PushButtonStyle Style
        {
            get => ConvertStyle(base.Style);

            set => base.Style = ConvertStyle(value);
        }

        /// <summary>
        /// Only Primary and Secondary map across; any other base style reads back as Default, so a
        /// round trip can lose it.
        /// </summary>
        private PushButtonStyle ConvertStyle(ButtonStyle buttonStyle)
        {
            if (buttonStyle == ButtonStyle.Primary)
                return PushButtonStyle.Primary;

            if (buttonStyle == ButtonStyle.Secondary)
                return PushButtonStyle.Secondary;

            return PushButtonStyle.Default;
        }

        private ButtonStyle ConvertStyle(PushButtonStyle buttonStyle)
        {
            if (buttonStyle == PushButtonStyle.Primary)
                return ButtonStyle.Primary;

            if (buttonStyle == PushButtonStyle.Secondary)
                return ButtonStyle.Secondary;

            return ButtonStyle.Default;
        }

        public bool Pushed
        {
            get => _pushed;

            set
            {
                if (_pushed == value)
                    return;

                _pushed = value;
                FirePropertyChanged(nameof(Pushed));
                FirePropertyChanged(nameof(ISwitcher.On));

                // The delegates run after the notifications, so handlers already see the new
                // Pushed state.
                if (_pushed)
                {
                    PushActionDelegate?.Invoke();
                }
                else
                {
                    PopActionDelegate?.Invoke();
                }
            }
        }

        public Action PushActionDelegate { get; set; }

        public Action PopActionDelegate { get; set; }

        bool ISwitcher.On
        {
            get => _pushed;

            set
            {
                if (Pushed == value)
                    return;

                Pushed = value;
                // Pushed has already raised On, so a change made through this interface raises On
                // twice.
                FirePropertyChanged(nameof(ISwitcher.On));
            }
        }
    }
}
