/*
 * Selects the first visible, selectable item of a list page when nothing is selected,
 * AutoSelectFirstItem is on, and the page sits inside the first page of its
 * CyrirenNavigationPage's stack. Selection is rechecked when the parent, the flag or the item
 * collection changes, and when any item's Visibility changes. Every item is resubscribed on each
 * collection change, with _oldItems remembering which items to detach.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal class ListPageAutoSelectController : Controller<ListPage>
    {
        protected override void Start()
        {
            Track(() => Element.Parent, OnParentChanged);

            Track(() => Element.AutoSelectFirstItem, OnAutoSelectFirstItemChanged);

            Track(Element.ItemsView.Items, ItemsChanged);

            UpdateSelection();
        }

        protected override void Finish()
        {
            UnsubscribeAllItems();

            base.Finish();
        }

        private void ItemsChanged(IReadOnlyCollection<CollectionChange> changes)
        {
            UnsubscribeAllItems();

            SubscribeAllItems();

            UpdateSelection();
        }

        private List<Item> _oldItems = new();

        private void UnsubscribeAllItems()
        {
            foreach (Item item in _oldItems)
            {
                item.PropertyChanged -= OnItemPropertyChanged;
            }
            _oldItems.Clear();
        }

        private void SubscribeAllItems()
        {
            foreach (Item item in Element.ItemsView.Items)
            {
                item.PropertyChanged += OnItemPropertyChanged;
            }
            _oldItems.AddRange(Element.ItemsView.Items);
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Element.Visibility)) return;

            UpdateSelection();
        }

        private void OnAutoSelectFirstItemChanged()
        {
            UpdateSelection();
        }

        private void OnParentChanged()
        {
            UpdateSelection();
        }

        private void UpdateSelection()
        {
            if (Element.ItemsView.SelectedItem != null)
                return;

            Element parent = Element.Parent;

            // The climb stops at the nearest CyrirenNavigationPage or RootPage; reaching a
            // RootPage first, or neither, means no auto-selection.
            while (parent != null)
            {
                bool isRootPage = parent is CyrirenNavigationPage || parent is RootPage;

                if (isRootPage)
                    break;

                parent = parent.Parent;
            }

            if (parent is not CyrirenNavigationPage cyrirenPage)
                return;

            // Only a list under the stack's first page auto-selects, so a list on a page pushed
            // later is left without a selection; the stack is expected to hold at least one page
            // here.
            Page rootCyrirenPage = cyrirenPage.NavigationStack[0];

            parent = Element.Parent;

            while (parent != null && parent != rootCyrirenPage)
            {
                parent = parent.Parent;
            }

            bool isRootCyrirenPage = parent == rootCyrirenPage;

            if (!Element.AutoSelectFirstItem)
                isRootCyrirenPage = false;

            if (!isRootCyrirenPage)
                return;

            // Items that are hidden or not selectable are skipped; with none left, SelectedItem
            // stays null.
            if (Element.ItemsView.SelectedItem == null)
                Element.ItemsView.SelectedItem = Element.ItemsView.Items.Where(x => x.IsVisible()).FirstOrDefault(x => x.Selectable);
        }
    }
}
