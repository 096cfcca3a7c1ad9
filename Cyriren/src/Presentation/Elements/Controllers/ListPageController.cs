/*
 * Raises the list page's items-changed event whenever its items change. It also clears the list's
 * selection when a navigation stack change leaves the sandwich page holding this list last among
 * LeftPage and RightPages. The navigation subscription is on the CyrirenNavigationPage found at
 * Start and is removed in Finish.
 */
using System.Collections.Specialized;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal class ListPageController : Controller<ListPage>
    {
        private CyrirenNavigationPage _cyriren;

        protected override void Start()
        {
            Track(Element.ItemsView.Items, FireItemsChangedEvent);

            _cyriren = Element.FindParent<CyrirenNavigationPage>();

            if (_cyriren != null)
            {
                _cyriren.NavigationStack.CollectionChanged += OnCyrirenNavigationStackChanged;
            }
        }

        protected override void Finish()
        {
            if (_cyriren != null)
            {
                _cyriren.NavigationStack.CollectionChanged -= OnCyrirenNavigationStackChanged;
            }

            _cyriren = null;

            base.Finish();
        }

        private bool _scheduled = false;

        private async void OnCyrirenNavigationStackChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_scheduled)
                return;

            // Several stack changes in one turn share a single check after Task.Yield, made once
            // the stack has settled.
            _scheduled = true;

            await Task.Yield();

            _scheduled = false;

            SandwichNavigationPage sandwich = Element.FindParent<SandwichNavigationPage>();

            if (sandwich == null) return;

            List<Page> pages = new();

            // Finish may have run during the yield, clearing _cyriren.
            if (_cyriren == null)
                return;

            if (_cyriren.LeftPage != null)
                pages.Add(_cyriren.LeftPage);

            pages.AddRange(_cyriren.RightPages);

            if (pages.LastOrDefault() == sandwich)
            {
                Element.ItemsView.SelectedItem = null;
            }
        }

        private void FireItemsChangedEvent(IReadOnlyCollection<CollectionChange> changes)
        {
            Element.FireItemsChanged();
        }
    }
}
