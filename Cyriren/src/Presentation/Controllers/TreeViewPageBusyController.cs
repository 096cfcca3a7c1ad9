/*
 * Mirrors the tree data source's loading flag onto the page, and hides the items view and its
 * empty content while the page is loading. At start, both are also hidden for 300 ms under a
 * separate "Initialize" key, and each key is shown again with the same key.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class TreeViewPageBusyController : Controller<TreePage>
{
    protected override async void Start()
    {
        // The tracked change and the direct call keep IsLoading in step from the first moment.
        Track(() => Element.TreeView.DataSource.IsLoading, UpdateBusyState);
        UpdateBusyState();

        Track(() => Element.IsLoading, UpdateItemsViewVisibility);
        UpdateItemsViewVisibility();

        Element.TreeView.ItemsView.Hide("Initialize");
        Element.TreeView.ItemsView.EmptyContent.Hide("Initialize");

        await Task.Delay(300);
        // Stops here when Element has become null during the delay.
        if (Element == null)
            return;

        Element.TreeView.ItemsView.ShowAndEnable("Initialize");
        Element.TreeView.ItemsView.EmptyContent.ShowAndEnable("Initialize");
    }

    private void UpdateBusyState()
    {
        if (Element.TreeView.DataSource.IsLoading)
            Element.IsLoading = true;
        else
            Element.IsLoading = false;
    }

    private void UpdateItemsViewVisibility()
    {
        if (Element.IsLoading)
        {
            Element.TreeView.ItemsView.Hide("Busy");
            Element.TreeView.ItemsView.EmptyContent.Hide("Busy");
        }

        if (Element.IsLoading == false)
        {
            Element.TreeView.ItemsView.ShowAndEnable("Busy");
            Element.TreeView.ItemsView.EmptyContent.ShowAndEnable("Busy");
        }
    }
}
