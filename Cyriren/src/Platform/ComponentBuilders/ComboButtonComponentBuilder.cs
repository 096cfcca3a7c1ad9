using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ComboButtonComponentBuilder : ComponentBuilder<ComboButton>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = View.Id;
		var component = new ButtonComponent(Element);
		// The drop-down list of buttons is a popover layered over the button; the popover
		// controller finds it among the layers.
		var popover = new PopoverDecorator(viewId);
		popover.AddContent(() => Element.ItemsView);
		return new LayersDecorator(component, popover);
	}
}
