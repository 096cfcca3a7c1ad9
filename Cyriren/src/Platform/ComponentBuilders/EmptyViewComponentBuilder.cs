using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class EmptyViewComponentBuilder : ComponentBuilder<EmptyView>
{
	protected override BaseComponent BuildComponent()
	{
		return new EmptyViewComponent(Element);
	}
}
