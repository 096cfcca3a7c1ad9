using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class ListPageComponent : ContentPageComponent<ItemsPage>
{
    /// <summary>
    /// Shared by every list page, so changes to this instance affect all of them.
    /// </summary>
    private static Style _loadingMargingStyle = new Style
    {
        { "justify-content", "center" },
        { "margin-top", "200px" }
    };

    public ListPageComponent(ItemsPage page)
        : base(page)
    {
        //Topmost scrollable decorator
        var topScrollDecorator = new ScrollDecorator(Id);

        //surface for layout elements
        var surface = new SurfaceComponent(Id);

        //loading indicator
        var loadingIndicator = new LoadingIndicatorComponent(GetViewId(page), page, DotsProgressVariant.ThreeDotsSlide)
            .WithStyle(_loadingMargingStyle);

        //hierarchy construction
        topScrollDecorator.AddContent(surface);
        // Passed as a method, so the layout elements are read each time content is produced rather
        // than fixed here.
        surface.AddContent(GetLayoutElements);
        // Added after the layout elements, so the loading dots sit below the items view.
        surface.AddContent(loadingIndicator);

        AddContent(topScrollDecorator);
    }

    /// <summary>
    /// A page inside a TabsPanel gets a null header id, so no page header is shown.
    /// </summary>
    protected override ViewId? GetHeaderViewId() => //Don't show page header if tab header is shown
        Page.Parent is TabsPanel ? null : GetHierarchyViewId(Page.PageHeader);

    private IEnumerable<Element> GetLayoutElements()
    {
        // The search panel is hidden unless it is enabled and active, and then left out.
        yield return Page.SearchPanel;
        yield return Page.FlexFilterPanel;
        yield return Page.ItemsContainer;
    }
}
