/*
 * Turns a list page's selected model into navigation: CreateItemPageDelegate builds a page for it,
 * which is shown. With no selection, no delegate, or a null page, the list is made last on the
 * horizontal stack instead. Selection changes are handled after 200 ms and on activation, and the
 * same model is not processed twice in a row unless its item is clicked again. Without a delegate,
 * selection is disabled and any selected item is clicked and cleared.
 */
namespace Cyriren.Presentation.Controllers
{
    using System.Linq.Expressions;
    using Cyriren.Presentation.Elements;

    class ListPageSelectionController : ElementController<ListPage>
    {
        /// <summary>
        /// Last model a page was created for, so repeated notifications for it are skipped.
        /// </summary>
        object _previousProcessedItem;

        protected override void Bind()
        {
            Element.ItemsView.ItemClickDelegate = OnItemClick;

            TrackWithDelay(() => Element.SelectedModel, ProcessSelectedItem, 200);

            Track(() => Element.Active, ProcessSelectedItem);

            Track(() => Element.CreateItemPageDelegate, UpdateSelectionEnabling);
            UpdateSelectionEnabling();

            ProcessSelectedItem();
        }

        void OnItemClick(Item item)
        {
            // Clicking the already selected item forces its page to be shown again.
            if (object.Equals(Element.SelectedModel, item.Model))
            {
                ProcessSelectedItem(true);
                return;
            }

            Element.ItemsView.DefaultItemClick(item);
        }

        void ProcessSelectedItem()
        {
            ProcessSelectedItem(false);
        }
        void ProcessSelectedItem(bool processSameSelection)
        {
            if (!IsBinded || Element.Parent == null)
                return;

            if (!Element.Active)
                return;

            // Without a delegate, a selection only fires the item's click and is then dropped.
            if (Element.CreateItemPageDelegate == null)
            {
                Element.ItemsView.SelectedItem?.Click();
                Element.SelectedModel = null;
            }

            if (Element.SelectedModel == null)
            {
                _previousProcessedItem = null;
                Element.Navigation.MakeLastOnHorizontalStack();
                return;
            }

            if (Element.CreateItemPageDelegate == null)
            {
                Element.Navigation.MakeLastOnHorizontalStack();
                return;
            }

            // Example: SelectedModel equal to _previousProcessedItem returns here unless
            // processSameSelection is true.
            if (!processSameSelection && object.Equals(_previousProcessedItem, Element.SelectedModel))
                return;

            _previousProcessedItem = Element.SelectedModel;
            var page = Element.CreateItemPageDelegate(Element.SelectedModel);

            if (page == null)
            {
                Element.Navigation.MakeLastOnHorizontalStack();
                return;
            }

            Element.Navigation.ShowPage(page);
        }

        void UpdateSelectionEnabling()
        {
            Element.ItemsView.DisableSelection = Element.CreateItemPageDelegate == null;
        }
    }
}
