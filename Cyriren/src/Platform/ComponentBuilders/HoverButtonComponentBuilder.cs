using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class HoverButtonComponentBuilder : ComponentBuilder<HoverButton>
{
	protected override BaseComponent BuildComponent()
	{
		// Action buttons of an item are shown as plate actions; any other hover button is an
		// action icon.
		if (Element.Parent is Item)
			return new PlateActionComponent(Element);

		return new ActionIconComponent(Element);
	}
}
