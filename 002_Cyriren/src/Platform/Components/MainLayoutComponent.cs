using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The root page: navigation, the application bar on top while it is visible, and the pages as
/// details.
/// </summary>
internal class MainLayoutComponent : BaseElementComponent<RootPage>
{
    public MainLayoutComponent(RootPage rootPage) : base(rootPage)
    {
    }

    protected override IViewState BuildViewState()
    {
        var bar = Application.Current.Bar;

        return new MainLayoutState
        {
            Id = Id,
            Navigation = GetHierarchyViewId(Element.NavigationPanel),
            TopBar = bar.BindedView != null && bar.IsVisible() ? GetHierarchyViewId(bar) : null,
            Details = GetHierarchyViewId(Element.Content),
            DetailsExpanded = true,
            Content = [],
        };
    }
}
