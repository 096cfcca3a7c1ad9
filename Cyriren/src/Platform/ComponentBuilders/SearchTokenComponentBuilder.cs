/*
 * Layers a tooltip over a search token component. The tooltip takes its id from View rather than
 * from the element's bound view.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class SearchTokenComponentBuilder : ComponentBuilder<Token>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = View.Id;
		var component = new SearchTokenComponent(this.Element);
		return new LayersDecorator(component, new TooltipComponent(viewId, this.Element));
	}
}
