using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class FlexFilterPanelComponentBuilder : ComponentBuilder<FlexFilterPanel>
{
	protected override BaseComponent BuildComponent() => new FlexFilterPanelComponent(Element);
}
