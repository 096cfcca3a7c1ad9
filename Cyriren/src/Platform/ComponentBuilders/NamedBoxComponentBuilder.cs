/*
 * Builds a NamedBoxComponent from the NamedBox element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class NamedBoxComponentBuilder : ComponentBuilder<NamedBox>
{
	protected override BaseComponent BuildComponent()
	{
		return new NamedBoxComponent(Element);
	}
}
