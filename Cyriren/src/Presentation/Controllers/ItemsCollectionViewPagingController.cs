/*
 * Requests the next page when scrolling brings the last item into view, and sets IsLoadingPage
 * while the data source loads without refreshing. UpdatePaging is registered before
 * UpdateLastVisibleIndex for the same property and compares against the last index that
 * UpdateLastVisibleIndex recorded.
 */
namespace Cyriren.Presentation.Controllers
{
    using System.Linq.Expressions;
    using Cyriren.Presentation.Elements;

    class ItemsCollectionViewPagingController : ElementController<ListPage>
    {
        /// <summary>
        /// Last visible index from the previous change, or -1 when nothing was visible.
        /// </summary>
        int _oldLastIndex;

        protected override void Bind()
        {
            Track(() => Element.ItemsView.VisibleItemIndexes, UpdatePaging);
            Track(() => Element.ItemsView.VisibleItemIndexes, UpdateLastVisibleIndex);
            Track(() => Element.ItemsView.DataSource.IsLoading, UpdateBusyState);

            UpdateLastVisibleIndex();
        }

        void UpdateLastVisibleIndex()
        {
            if (Element.ItemsView.VisibleItemIndexes.IsNullOrEmpty())
                _oldLastIndex = -1;
            else
                _oldLastIndex = Element.ItemsView.VisibleItemIndexes[Element.ItemsView.VisibleItemIndexes.Length - 1];
        }

        void UpdatePaging()
        {
            if (!Element.ItemsView.DataSource.Data.SupportPaging)
                return;

            if (Element.ItemsView.VisibleItemIndexes.IsNullOrEmpty())
                return;

            if (Element.ItemsView.IsLoadingPage)
                return;

            var lastIndex = Element.ItemsView.VisibleItemIndexes[Element.ItemsView.VisibleItemIndexes.Length - 1];

            // An unchanged last index means no new scroll, so no repeated page request; with 20
            // items, a new last visible index of 19 schedules NextPage.
            if (lastIndex == _oldLastIndex)
                return;

            if (lastIndex == Element.ItemsView.Items.Count - 1)
                Element.ItemsView.DataSource.SchedulePopulate(DataSourcePopulateMode.NextPage);
        }

        void UpdateBusyState()
        {
            var dataSource = Element.ItemsView.DataSource;

            if (dataSource.IsLoading && !dataSource.IsRefreshing)
                Element.ItemsView.IsLoadingPage = true;
            else
                Element.ItemsView.IsLoadingPage = false;
        }
    }
}
