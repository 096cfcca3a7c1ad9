using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ApplicationBarButtonComponentBuilder : ComponentBuilder<ApplicationBarButton>
{
	protected override BaseComponent BuildComponent()
	{
		return new ApplicationBarButtonComponent(Element);
	}
}
