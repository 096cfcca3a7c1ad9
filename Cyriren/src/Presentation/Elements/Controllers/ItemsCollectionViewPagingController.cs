/*
 * Requests the next page of a list page's data when its last item comes into view. It also marks
 * the items view as loading a page while a load that is not a refresh runs. Paging is skipped
 * while that mark is set, when the data does not support paging, or when the last visible index
 * has not moved since it was last recorded.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal class ItemsCollectionViewPagingController : Controller<ListPage>
    {
        int _oldLastIndex;

        protected override void Start()
        {
            Track(() => Element.ItemsView.VisibleItemIndexes, UpdatePaging);
            Track(() => Element.ItemsView.VisibleItemIndexes, UpdateLastVisibleIndex);
            Track(() => Element.ItemsView.DataSource.IsLoading, UpdateBusyState);

            UpdateLastVisibleIndex();
        }

        private void UpdateLastVisibleIndex()
        {
            if (Element.ItemsView.VisibleItemIndexes.IsNullOrEmpty())
            {
                _oldLastIndex = -1;

                return;
            }

            _oldLastIndex = Element.ItemsView.VisibleItemIndexes[Element.ItemsView.VisibleItemIndexes.Length - 1];
        }

        private void UpdatePaging()
        {
            if (!Element.ItemsView.DataSource.Data.SupportPaging) return;

            if (Element.ItemsView.VisibleItemIndexes.IsNullOrEmpty()) return;

            if (Element.ItemsView.IsLoadingPage) return;

            int lastVisibleIndex = Element.ItemsView.VisibleItemIndexes[Element.ItemsView.VisibleItemIndexes.Length - 1];

            if (lastVisibleIndex == _oldLastIndex) return;

            // For example, with 20 items a last visible index of 19 equals Count - 1 and schedules
            // one NextPage populate, provided 19 differs from _oldLastIndex.
            if (lastVisibleIndex == Element.ItemsView.Items.Count - 1)
            {
                Element.ItemsView.DataSource.SchedulePopulate(DataSourcePopulateMode.NextPage);
            }
        }

        private void UpdateBusyState()
        {
            IDataSource ds = Element.ItemsView.DataSource;

            if (ds.IsLoading && !ds.IsRefreshing)
                Element.ItemsView.IsLoadingPage = true;
            else
                Element.ItemsView.IsLoadingPage = false;
        }
    }
}
