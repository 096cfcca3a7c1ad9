/*
 * Builds the tab strip state from a tabs panel: the selected tab's view id and the view ids of the
 * visible tabs, in panel order.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class HeadingTabsComponent : BaseElementComponent<TabsPanel>
{
    public HeadingTabsComponent(TabsPanel tabsPanel) : base(tabsPanel)
    {
    }

    protected override IViewState? BuildViewState()
    {
        // Without a selected tab, no state is built.
        if (Element.SelectedTab == null)
        {
            return null;
        }

        return new HeadingTabsState
        {
            Id = Id,
            SelectedTab = (int)GetViewId(Element.SelectedTab),
            Content = Element.Tabs.Where(x => x.IsVisible()).Select(x => GetViewId(x)).ToList()
        };
    }
}
