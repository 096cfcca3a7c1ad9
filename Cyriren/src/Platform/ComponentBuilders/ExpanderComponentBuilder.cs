using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ExpanderComponentBuilder : ComponentBuilder<Expander>
{
	protected override BaseComponent BuildComponent()
	{
		return new ExpanderComponent(Element);
	}
}
