using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class LabelComponentBuilder : ComponentBuilder<Label>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = View.Id;
		var component = new TextComponent(viewId, this.Element);
		// The tooltip is layered over the text.
		return new LayersDecorator(component, new TooltipComponent(viewId, this.Element));
	}
}
