using System.Collections.Generic;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ItemsViewComponentBuilder : ComponentBuilder<ItemsView>
{
	protected override BaseComponent BuildComponent()
	{
		// The items go first, then the page-loading indicator and the empty and error views; hidden
		// ones are left out, so their controllers decide which of them shows.
		var content = new BoxDecorator(this.Element);
		content.AddContent(GetItems);
		content.AddContent(this.Element.LoadPageBusyIndicator, this.Element.EmptyContent, this.Element.ErrorContent);
		return content;
	}

	private IEnumerable<Element> GetItems() => this.Element.Items;
}
