/*
 * Builds a NavigationButtonComponent from the NavigationButton element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class NavigationButtonComponentBuilder : ComponentBuilder<NavigationButton>
{
	protected override BaseComponent BuildComponent()
	{
		return new NavigationButtonComponent(Element);
	}
}
