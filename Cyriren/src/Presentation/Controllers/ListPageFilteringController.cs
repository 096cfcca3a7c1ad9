using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// Passes the page's search pattern and filter model to the data source of its items view.
/// </summary>
internal class ListPageFilteringController : Controller<ListPage>
{
    protected override void Start()
    {
        InvokeAndTrack(() => Element.SearchPattern, UpdateSearchPattern);
        InvokeAndTrack(() => Element.FilterModel, UpdateFilterModel);
    }

    private void UpdateSearchPattern()
    {
        Element.ItemsView.DataSource.Filtering.SearchPattern = Element.SearchPattern;
    }

    private void UpdateFilterModel()
    {
        Element.ItemsView.DataSource.Filtering.FilterModel = Element.FilterModel;
    }
}
