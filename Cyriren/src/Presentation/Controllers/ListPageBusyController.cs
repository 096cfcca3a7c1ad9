/*
 * Maps a list page's data source state to its Busy flag, and hides the items view, empty label and
 * header while the busy indicator runs. At start those three parts are also hidden for 300 ms
 * under the "Initialize" label, separately from the "Busy" label.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class ListPageBusyController : Controller<ListPage>
{
    protected override async void Start()
    {
        Track(() => Element.ItemsView.DataSource.IsLoading, UpdateBusyState);

        UpdateBusyState();

        Track(() => Element.BusyIndicator.InProgress, UpdateItemsViewVisibility);

        UpdateItemsViewVisibility();

        // Hidden after the busy rules are set up, so during the first 300 ms the parts stay hidden
        // whatever the busy state.
        Element.ItemsView.Hide("Initialize");
        Element.ItemsView.EmptyCollectionLabel.Hide("Initialize");
        Element.Header.Hide("Initialize");

        await Task.Delay(300);

        // The element is checked again after the delay, before the parts are shown.
        if (Element == null)
        {
            return;
        }

        Element.ItemsView.ShowAndEnable("Initialize");
        Element.ItemsView.EmptyCollectionLabel.ShowAndEnable("Initialize");
        Element.Header.ShowAndEnable("Initialize");

        return;
    }

    private void UpdateBusyState()
    {
        var dataSource = Element.ItemsView.DataSource;

        // Busy is set only when the source is loading and refreshing at once; loading alone leaves
        // Busy false.
        if (dataSource.IsLoading && dataSource.IsRefreshing)
        {
            Element.Busy = true;
            return;
        }

        Element.Busy = false;
    }

    private void UpdateItemsViewVisibility()
    {
        if (Element.BusyIndicator.InProgress)
        {
            Element.ItemsView.Hide("Busy");
            Element.ItemsView.EmptyCollectionLabel.Hide("Busy");
            Element.Header.Hide("Busy");
        }

        if (!Element.BusyIndicator.InProgress)
        {
            Element.ItemsView.ShowAndEnable("Busy");
            Element.ItemsView.EmptyCollectionLabel.ShowAndEnable("Busy");
            Element.Header.ShowAndEnable("Busy");
        }
    }
}
