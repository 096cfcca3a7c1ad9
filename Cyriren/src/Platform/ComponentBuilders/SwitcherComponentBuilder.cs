/*
 * Builds a ToggleComponent for a Switcher element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class SwitcherComponentBuilder : ComponentBuilder<Switcher>
{
	protected override BaseComponent BuildComponent()
	{
		return new ToggleComponent(Element);
	}
}
