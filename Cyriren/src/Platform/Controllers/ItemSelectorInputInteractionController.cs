/*
 * Keeps the selector's popover in step with its items view by showing or hiding it when the
 * tracked visibility changes; the explicit cast requires the component to be an
 * ItemSelectorInputComponent.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class ItemSelectorInputInteractionController : BindingController<View, ItemSelectorInput>
{
	protected override void Start()
	{
		Track(() => Element.ItemsView.Visibility, ShowOrHidePopover);
	}

	void ShowOrHidePopover()
	{
		var viewComponent = (ItemSelectorInputComponent)View.Component;
		if (Element.ItemsView.IsVisible())
			viewComponent.ShowPopover();
		else
			viewComponent.HidePopover();
	}
}
