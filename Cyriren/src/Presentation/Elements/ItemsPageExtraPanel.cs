/*
 * Base for the panels that open over an items page. Each one keeps a reference to its page, is
 * parented to it, and owns a close button parented to the panel; Enabled and Active both start
 * false.
 */
namespace Cyriren.Presentation.Elements
{
    public abstract class ItemsPageExtraPanel : Container
    {
        internal ItemsPageExtraPanel(ItemsPage itemsPage)
        {
            Page = itemsPage;
            Parent = itemsPage;
            CloseButton.Parent = this;
        }

        internal ItemsPage Page { get; }
        internal CloseButton CloseButton { get; } = new CloseButton();

        bool _enabled = false;
        public bool Enabled
        {
            get => _enabled;
            set => SetProperty(ref _enabled, value);
        }

        bool _active = false;
        public bool Active
        {
            get => _active;
            set => SetProperty(ref _active, value);
        }
    }
}
