/*
 * Boxes a rich text field under its caption, keyed by the bound view's id, with no validation
 * message.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class RichTextFieldComponentBuilder : ComponentBuilder<RichTextField>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = Element.BindedView.Id;
		var content = new BoxDecorator(viewId);
		content.AddContent(new CaptionDecorator(viewId, this.Element), new RichTextFieldComponent(this.Element));
		return content;
	}
}
