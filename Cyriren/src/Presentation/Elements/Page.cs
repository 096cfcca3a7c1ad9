/*
 * Base page that tracks two flags: Active, set by Appear and Disappear, and opened, set by Open
 * and Close. Appear activates a page only when its parent page, if any, is already active, and
 * opens the page on its first appearance, so Opened fires before the first Appeared. Each
 * transition is guarded, so repeated calls raise no duplicate events.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    public abstract class Page
        : Container
    {
        private bool _active;
        private bool _opened;

        internal Page()
        {
            Navigation = new NavigationManager(this);
        }

        public bool Active
        {
            get => _active;
            private set => SetProperty(ref _active, value);
        }

        public event EventHandler Appeared;

        public event EventHandler Disappeared;

        public event EventHandler Opened;

        public event EventHandler Closed;

        /// <summary>
        /// Asked before the page is closed; without it no confirmation is needed.
        /// </summary>
        public Func<PageCloseConfirmation> GetCloseConfirmationMessageDelegate { get; set; }

        internal virtual void Appear()
        {
            if (Active)
                return;

            Page parentPage = Parent as Page;

            if (parentPage != null)
            {
                if (!parentPage.Active)
                    return;
            }

            Active = true;

            if (!_opened)
            {
                Open();
            }

            Appeared?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void Disappear()
        {
            // A page with no parent is never deactivated here, so it stays Active after Disappear.
            if (Parent == null)
                return;

            if (!Active)
                return;

            Active = false;

            Disappeared?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void Open()
        {
            if (_opened)
                return;

            _opened = true;

            Opened?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Closing clears only the opened flag and leaves Active as it is, so Disappear is a
        /// separate step.
        /// </summary>
        internal virtual void Close()
        {
            if (!_opened)
                return;

            _opened = false;

            Closed?.Invoke(this, EventArgs.Empty);
        }

        internal NavigationManager Navigation { get; }

        internal virtual bool IsModal => false;

        internal bool IsOpened => _opened;
    }
}
