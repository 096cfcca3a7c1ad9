/*
 * Builds a SurfaceDividerComponent for a Separator element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class SeparatorComponentBuilder : ComponentBuilder<Separator>
{
	protected override BaseComponent BuildComponent()
	{
		return new SurfaceDividerComponent(Element);
	}
}
