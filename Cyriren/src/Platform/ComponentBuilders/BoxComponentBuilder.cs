using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class BoxComponentBuilder : ComponentBuilder<Box>
{
	protected override BaseComponent BuildComponent()
	{
		return new BoxComponent(Element);
	}
}
