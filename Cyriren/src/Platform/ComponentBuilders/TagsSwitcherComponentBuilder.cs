/*
 * Builds a tags switcher's view as a box that stacks its caption, the switcher panel and its
 * validation message.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class TagsSwitcherComponentBuilder : ComponentBuilder<TagsSwitcher>
{
	protected override BaseComponent BuildComponent()
	{
		// Reading BindedView.Id requires the element to be bound to a view first, and the caption
		// and the message both use this id.
		ViewId viewId = Element.BindedView.Id;

		BoxDecorator content = new BoxDecorator(viewId);
		// The validation message is spaced 12px below the switcher panel.
		content.AddContent(new CaptionDecorator(viewId, this.Element),
						   new TagsSwitcherPanelComponent(this.Element),
						   new ValidationMessageComponent(viewId, this.Element).WithStyle(new Style("margin-top", "12px")));
		return content;
	}
}
