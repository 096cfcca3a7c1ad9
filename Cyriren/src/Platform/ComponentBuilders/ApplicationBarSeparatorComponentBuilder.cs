using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ApplicationBarSeparatorComponentBuilder : ComponentBuilder<BarSeparator>
{
	protected override BaseComponent BuildComponent()
	{
		return new ApplicationBarSeparatorComponent(Element);
	}
}
