using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// A toolbar combo button shows as a bar item, as a toolbar button does, with its list in a popover
/// layered over it, as on a combo button.
/// </summary>
class ToolbarComboButtonComponentBuilder : ComponentBuilder<ToolbarComboButton>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = View.Id;
		var component = new ToolbarComboButtonComponent(Element);
		var popover = new PopoverDecorator(viewId);
		popover.AddContent(() => Element.ItemsView);
		return new LayersDecorator(component, popover);
	}

	class ToolbarComboButtonComponent(ToolbarComboButton button) : BaseElementComponent<ToolbarComboButton>(button)
	{
		protected override IViewState BuildViewState() => new TopBarItemState
		{
			Id = Id,
			// An icon without a same-named navigation icon shows as a circle, as on the toolbar buttons.
			Icon = Enum.TryParse(Element.Icon.ToString(), true, out NavigationIconType icon) ? icon : NavigationIconType.Circle,
			Text = Element.Text,
		};
	}
}
