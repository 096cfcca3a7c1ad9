/*
 * Builds the view for a rating element as a box that holds its caption, the rating control and its
 * validation message, stacked in that order.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class RatingComponentBuilder : ComponentBuilder<Rating>
{
	/// <summary>
	/// This style is shared by every build because it never changes.
	/// </summary>
	private static readonly Style _style = new Style("margin-top", "6px");
	protected override BaseComponent BuildComponent()
	{
		ViewId viewId = Element.BindedView.Id;
		BoxDecorator content = new BoxDecorator(viewId);
		// The caption and the message share the bound view's id, and only the message gets the
		// shared 6px top margin.
		content.AddContent(new CaptionDecorator(viewId, this.Element),
						   new RatingComponent(this.Element),
						   new ValidationMessageComponent(viewId, this.Element).WithStyle(_style));
		return content;
	}
}
