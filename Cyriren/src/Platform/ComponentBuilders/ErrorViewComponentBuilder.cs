using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ErrorViewComponentBuilder : ComponentBuilder<ErrorView>
{
	protected override BaseComponent BuildComponent()
	{
		return new ErrorViewComponent(Element);
	}
}
