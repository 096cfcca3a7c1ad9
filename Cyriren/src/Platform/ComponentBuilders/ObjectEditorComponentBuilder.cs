/*
 * Wraps an object editor in a box keyed by its bound view. The box holds a caption, then the
 * edited item, then a validation message with a 12px top margin.
 */
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class ObjectEditorComponentBuilder : ComponentBuilder<ObjectEditor>
{
	protected override BaseComponent BuildComponent()
	{
		// The element must be bound to a view, otherwise this throws.
		ViewId viewId = Element.BindedView.Id;

		BoxDecorator content = new BoxDecorator(viewId);
		content.AddContent(new CaptionDecorator(viewId, this.Element));
		// Passed as a lambda, so Element.Item is read each time the box invokes it, not once here.
		content.AddContent(() => this.Element.Item);
		content.AddContent(new ValidationMessageComponent(viewId, this.Element).WithStyle(new Style("margin-top", "12px")));
		return content;
	}
}
