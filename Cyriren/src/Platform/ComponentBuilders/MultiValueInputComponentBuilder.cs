using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class MultiValueInputComponentBuilder : ComponentBuilder<MultiValueInput>
{
	protected override BaseComponent BuildComponent()
	{
		ViewId viewId = Element.BindedView.Id;

		// The inner fields stand in the input's box, between its caption and its validation message.
		BoxDecorator content = new BoxDecorator(viewId);
		content.AddContent(new CaptionDecorator(viewId, this.Element));
		content.AddContent(() => this.Element.Content);
		content.AddContent(new ValidationMessageComponent(viewId, this.Element).WithStyle(new Style("margin-top", "12px")));
		return content;
	}
}
