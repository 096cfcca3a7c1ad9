/*
 * Builds a NavigationComponent for a NavigationPanel element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class NavigationPanelComponentBuilder : ComponentBuilder<NavigationPanel>
{
	protected override BaseComponent BuildComponent()
	{
		return new NavigationComponent(Element);
	}
}
