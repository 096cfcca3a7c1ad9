using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ItemFiledComponentBuilder : ComponentBuilder<ItemField>
{
	protected override BaseComponent BuildComponent()
	{
		// The element must be bound to a view, otherwise this throws.
		ViewId viewId = Element.BindedView.Id;

		BoxDecorator content = new BoxDecorator(viewId);
		content.AddContent(new CaptionDecorator(viewId, this.Element));
		// The item is supplied lazily so that the box renders whatever Element.Item holds at that
		// moment.
		content.AddContent(() => this.Element.Item);
		return content;
	}
}
