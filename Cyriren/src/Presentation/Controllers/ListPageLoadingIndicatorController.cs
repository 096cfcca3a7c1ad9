using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// Shows the page loading indicator while the list reloads from the start; loading a next page is
/// shown by the items view itself.
/// </summary>
internal class ListPageLoadingIndicatorController : Controller<ListPage>
{
    protected override void Start()
    {
        InvokeAndTrack(() => Element.ItemsView.DataSource.IsLoading, UpdateLoadingState);
    }

    private void UpdateLoadingState()
    {
        var dataSource = Element.ItemsView.DataSource;

        Element.IsLoading = dataSource.IsLoading && dataSource.IsRefreshing;
    }
}
