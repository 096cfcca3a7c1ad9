using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ActionsPanelComponentBuilder : ComponentBuilder<ActionsPanel>
{
	protected override BaseComponent BuildComponent()
	{
		return new ActionsPanelComponent(Element);
	}
}
