/*
 * Boxes a tags selector between its caption and a validation message with an 8px top margin. Here
 * the box is built from the element itself.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class TagsSelectorComponentBuilder : ComponentBuilder<TagsSelector>
{
	protected override BaseComponent BuildComponent()
	{
		var content = new BoxDecorator(this.Element);
		content.AddContent(new CaptionDecorator(this.Element),
						   new TagsSelectorPanelComponent(Element),
						   new ValidationMessageComponent(this.Element).WithStyle(new Style("margin-top", "8px")));
		return content;
	}
}
