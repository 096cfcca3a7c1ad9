/*
 * Layers a tooltip over a tag component. The tooltip takes its id from View rather than from the
 * element's bound view.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class TagComponentBuilder : ComponentBuilder<Tag>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = View.Id;
		var component = new TagComponent(this.Element);
		return new LayersDecorator(component, new TooltipComponent(viewId, this.Element));
	}
}
