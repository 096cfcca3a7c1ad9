/*
 * Builds a TabSelectorPageComponent for a TabSelectorPage element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class TabSelectorPageComponentBuilder : ComponentBuilder<TabSelectorPage>
{
	protected override BaseComponent BuildComponent()
	{
		return new TabSelectorPageComponent(Element);
	}
}
