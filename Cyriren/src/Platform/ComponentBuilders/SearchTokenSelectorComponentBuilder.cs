using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class SearchTokenSelectorComponentBuilder : ComponentBuilder<SearchTokenSelector>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = View.Id;
		var component = new SearchTokenSelectorComponent(this.Element);
		// The selector's tokens open in a popover over the selector; the popover controller shows
		// it on click and hides it once a token is picked.
		var popover = new PopoverDecorator(viewId);
		popover.AddContent(this.Element.ItemsView);
		return new LayersDecorator(component, new TooltipComponent(viewId, this.Element), popover);
	}
}
