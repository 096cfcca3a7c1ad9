/*
 * Builds TabsComponent for a tabs panel directly inside a TabSelectorView, and
 * HeadingTabsComponent for any other parent, which matches the tab builder's choice.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class TabsPanelComponentBuilder : ComponentBuilder<TabsPanel>
{
	protected override BaseComponent BuildComponent()
	{
		if (Element.Parent is TabSelectorView)
			return new TabsComponent(Element);

		return new HeadingTabsComponent(Element);
	}
}
