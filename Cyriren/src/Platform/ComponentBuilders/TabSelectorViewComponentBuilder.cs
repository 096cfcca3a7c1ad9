/*
 * Builds a TabSelectorViewComponent for a TabSelectorView element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class TabSelectorViewComponentBuilder : ComponentBuilder<TabSelectorView>
{
	protected override BaseComponent BuildComponent()
	{
		return new TabSelectorViewComponent(this.Element);
	}
}
