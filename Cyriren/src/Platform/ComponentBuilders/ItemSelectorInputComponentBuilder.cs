using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ItemSelectorInputComponentBuilder : ComponentBuilder<ItemSelectorInput>
{
	protected override BaseComponent BuildComponent()
	{
		// Combo boxes are marked as drop-downs; any other selector is an autocomplete.
		if (Element is IDropDown)
			return new DropDownComponent(Element);

		return new ItemSelectorInputComponent(Element);
	}
}
