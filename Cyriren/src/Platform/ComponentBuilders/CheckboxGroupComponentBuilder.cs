using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class CheckboxGroupComponentBuilder : ComponentBuilder<CheckboxGroup>
{
	protected override BaseComponent BuildComponent()
	{
		ViewId viewId = Element.BindedView.Id;

		BoxDecorator content = new BoxDecorator(viewId);
		// The validation message is spaced 12px below the checkboxes.
		content.AddContent(new CaptionDecorator(viewId, this.Element),
						   new CheckboxGroupComponent(this.Element),
						   new ValidationMessageComponent(viewId, this.Element).WithStyle(new Style("margin-top", "12px")));
		return content;
	}
}
