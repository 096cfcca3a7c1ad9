using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// A toolbar button shows as a bar item with its icon and text.
/// </summary>
class ToolbarButtonComponentBuilder : ComponentBuilder<ToolbarButton>
{
	protected override BaseComponent BuildComponent() => new ToolbarButtonComponent(Element);

	class ToolbarButtonComponent(ToolbarButton button) : BaseElementComponent<ToolbarButton>(button)
	{
		protected override IViewState BuildViewState() => new TopBarItemState
		{
			Id = Id,
			// An icon without a same-named navigation icon shows as a circle, as on the bar buttons.
			Icon = Enum.TryParse(Element.Icon.ToString(), true, out NavigationIconType icon) ? icon : NavigationIconType.Circle,
			Text = Element.Text,
		};
	}
}
