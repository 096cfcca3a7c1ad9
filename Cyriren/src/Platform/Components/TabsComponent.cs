/*
 * Sends a tabs state that lists the ids of the visible tabs, plus the selected tab's id cast to
 * int.
 */
using System.Linq;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class TabsComponent : BaseElementComponent<TabsPanel>
{
    public TabsComponent(TabsPanel tabsPanel) : base(tabsPanel)
    {
    }

    protected override IViewState BuildViewState()
    {
        // With no selected tab, null is returned instead of a state.
        if (Element.SelectedTab == null)
            return null;

        return new TabsState
        {
            Id = Id,
            SelectedTab = (int)GetViewId(Element.SelectedTab),
            Content = Element.Tabs.Where(x => x.IsVisible()).Select(x => GetViewId(x)).ToList()
        };
    }
}
