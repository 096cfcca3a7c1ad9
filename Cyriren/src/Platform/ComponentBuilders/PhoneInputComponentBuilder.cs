/*
 * Boxes a phone field with its validation message below it. Both use the bound view's id, and
 * there is no caption.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class PhoneInputComponentBuilder : ComponentBuilder<PhoneInput>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = Element.BindedView.Id;
		var content = new BoxDecorator(viewId);
		content.AddContent(new PhoneFieldComponent(Element),
						   new ValidationMessageComponent(viewId, this.Element));
		return content;
	}
}
