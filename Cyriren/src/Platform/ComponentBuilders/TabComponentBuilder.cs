/*
 * Chooses the tab's form from where it sits: TabComponent inside a TabsPanel within a
 * TabSelectorView, HeadingTabComponent otherwise.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class TabComponentBuilder : ComponentBuilder<Tab>
{
	protected override BaseComponent BuildComponent()
	{
		// A parent that is not a TabsPanel makes the cast null, which leads to the heading form.
		if ((this.Element.Parent as TabsPanel)?.Parent is TabSelectorView)
			return new TabComponent(Element);

		return new HeadingTabComponent(Element);
	}
}
