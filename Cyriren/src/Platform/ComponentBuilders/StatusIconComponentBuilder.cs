/*
 * Builds a status icon's view as the icon with a tooltip layered over it, both bound to the same
 * element.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using StatusIcon = Cyriren.Presentation.Elements.StatusIcon;

namespace Cyriren.Platform.ComponentBuilders;

class StatusIconComponentBuilder : ComponentBuilder<StatusIcon>
{
	protected override BaseComponent BuildComponent()
	{
		// The id comes from the builder's View, not from Element.BindedView as in the box
		// builders.
		var viewId = View.Id;
		var component = new StatusIconComponent(this.Element);
		// The tooltip is layered over the icon.
		return new LayersDecorator(component, new TooltipComponent(viewId, this.Element));
	}
}
