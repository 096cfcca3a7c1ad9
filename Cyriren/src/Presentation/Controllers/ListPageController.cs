/*
 * Raises the list page's items-changed event once per batch of item changes, on the UI thread. It
 * also clears the item selection after a navigation stack change leaves the enclosing sandwich
 * page on the left with no right page. It subscribes to the stack of the CyrirenNavigationPage
 * found at bind and unsubscribes on Unbind.
 */
namespace Cyriren.Presentation.Controllers
{
    using System;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using Cyriren.Presentation.Elements;

    class ListPageController : ElementController<ListPage>
    {
        volatile bool _scheduled;
        CyrirenNavigationPage _cyriren;

        protected override void Bind()
        {
            Track(Element.ItemsView.Items, ScheduleItemsChangedEvent);

            _cyriren = Element.FindParent<CyrirenNavigationPage>();

            if(_cyriren != null)
                _cyriren.NavigationStack.CollectionChanged += OnCyrirenNavigationStackChanged;
        }

        protected override void Unbind()
        {
            if (_cyriren != null)
                _cyriren.NavigationStack.CollectionChanged -= OnCyrirenNavigationStackChanged;

            _cyriren = null;

            base.Unbind();
        }

        async void OnCyrirenNavigationStackChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var sandwich = Element.FindParent<SandwichNavigationPage>();

            if (sandwich == null)
                return;

            // After the 500 ms wait the controller may have been unbound and _cyriren set to null,
            // so IsBinded is checked before using it.
            await Task.Delay(500);

            if (!IsBinded)
                return;

            if (_cyriren.LeftPage == sandwich && _cyriren.RightPage == null)
                Element.ItemsView.SelectedItem = null;
        }

        void ScheduleItemsChangedEvent()
        {
            if (_scheduled)
                return;

            _scheduled = true;

            RunOnUIThread(() =>
            {
                _scheduled = false;
                Element.FireItemsChanged();
            });
        }
    }
}
