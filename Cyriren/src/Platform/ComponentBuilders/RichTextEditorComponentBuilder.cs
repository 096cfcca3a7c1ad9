/*
 * Boxes a rich text editor with a validation message below it at a 12px top margin. Both the box
 * and the message use the bound view's id.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class RichTextEditorComponentBuilder : ComponentBuilder<RichTextEditor>
{
	protected override BaseComponent BuildComponent()
	{
		var content = new BoxDecorator(Element.BindedView.Id);
		content.AddContent(new RichTextEditorComponent(Element),
						   new ValidationMessageComponent(Element.BindedView.Id, Element).WithStyle(new Style("margin-top", "12px")));
		return content;
	}
}
