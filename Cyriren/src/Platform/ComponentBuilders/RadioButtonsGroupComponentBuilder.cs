/*
 * Boxes a radio button group between its caption and a validation message with an 8px top margin.
 * Here the caption and the message are built from the element alone.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class RadioButtonsGroupComponentBuilder : ComponentBuilder<RadioButtonsGroup>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = Element.BindedView.Id;
		var content = new BoxDecorator(viewId);
		content.AddContent(new CaptionDecorator(this.Element),
						   new RadioButtonsGroupComponent(this.Element),
						   new ValidationMessageComponent(this.Element).WithStyle(new Style("margin-top", "8px")));
		return content;
	}
}
