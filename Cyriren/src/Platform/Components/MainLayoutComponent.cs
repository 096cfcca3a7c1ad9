using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The root page: navigation, the application bar on top while it is visible, the left page of the
/// navigation on top of the stack as details and its last right page as extra details.
/// </summary>
internal class MainLayoutComponent : BaseElementComponent<RootPage>
{
    public MainLayoutComponent(RootPage rootPage) : base(rootPage)
    {
    }

    protected override IViewState BuildViewState()
    {
        var bar = Application.Current.Bar;
        var navigation = Element.Content.TopPage as CyrirenNavigationPage;
        var details = navigation?.LeftPage?.TopPage;
        var extraDetails = navigation?.RightPages.LastOrDefault()?.TopPage;

        return new MainLayoutState
        {
            Id = Id,
            Navigation = GetHierarchyViewId(Element.NavigationPanel),
            TopBar = bar.BindedView != null && bar.IsVisible() ? GetHierarchyViewId(bar) : null,
            Details = details?.BindedView == null ? null : GetHierarchyViewId(details),
            ExtraDetails = extraDetails?.BindedView == null ? null : GetHierarchyViewId(extraDetails),
            DetailsExpanded = extraDetails == null,
            Content = [],
        };
    }
}
