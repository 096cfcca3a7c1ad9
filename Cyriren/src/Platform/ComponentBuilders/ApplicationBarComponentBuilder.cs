using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ApplicationBarComponentBuilder : ComponentBuilder<ApplicationBar>
{
	protected override BaseComponent BuildComponent()
	{
		return new ApplicationBarComponent(Element);
	}
}
