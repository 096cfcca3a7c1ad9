using System;
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents a base class for the root screen.
    /// </summary>
    public abstract class RootPage : Page
    {
        System.Action<string[]> _deepLinkHandledDelegate;

        public NavigationPanel NavigationPanel { get; } = new();

        /// <summary>
        /// A split view, with an CyrirenNavigationPage wrapped as the root of the sandwich page.
        /// </summary>
        internal SandwichNavigationPage Content { get; } = new(new CyrirenNavigationPage());

        /// <summary>
        /// Confirms closing pages through the platform's close dialog.
        /// </summary>
        internal PageCloseConfirmationCoordinator CloseConfirmation { get; } = new(message => Service<IPageCloseDialog>.GetInstance().ConfirmAsync(message));

        protected RootPage()
        {
            // Parents must be set so that FindParent lookups from nested pages reach this root.
            Content.Parent = this;
            NavigationPanel.Parent = this;
        }

        public ObservableCollection<NavigationButton> NavigationButtons => NavigationPanel.NavigationButtons;

        internal Action<string[]> DeepLinkHandlingDelegate
        {
            get => _deepLinkHandledDelegate;
            set => SetProperty(ref _deepLinkHandledDelegate, value, nameof(DeepLinkHandlingDelegate));
        }

        internal override void Appear()
        {
            // Base appearance runs first, then the nested navigation content.
            base.Appear();

            Content.Appear();
        }
    }
}
