/*
 * Holds the buttons of a navigation panel; the buttons collection is registered as this
 * container's children, and the flag that accents the top button starts on.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements
{
    public sealed class NavigationPanel
        : Container
    {
        private bool _accentTopButton;

        internal NavigationPanel()
        {
            AttachChildrenCollection(NavigationButtons);
            AccentTopButton = true;
        }

        /// <summary>
        /// Created as a BatchObservableCollection but exposed as an ObservableCollection; the same
        /// instance lasts for the whole life of the panel.
        /// </summary>
        public ObservableCollection<NavigationButton> NavigationButtons { get; } = new BatchObservableCollection<NavigationButton>();

        internal bool AccentTopButton
        {
            get
            {
                return _accentTopButton;
            }

            set
            {
                SetProperty(ref _accentTopButton, value);
            }
        }
    }
}
