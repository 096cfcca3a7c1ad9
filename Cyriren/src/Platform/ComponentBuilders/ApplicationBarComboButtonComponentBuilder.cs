using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// An application bar combo button shows as a bar button, with its list in a popover layered over
/// it, as on a toolbar combo button.
/// </summary>
class ApplicationBarComboButtonComponentBuilder : ComponentBuilder<ApplicationBarComboButton>
{
	protected override BaseComponent BuildComponent()
	{
		var popover = new PopoverDecorator(View.Id);
		popover.AddContent(() => Element.ItemsView);
		return new LayersDecorator(new ApplicationBarButtonComponent(Element), popover);
	}
}
