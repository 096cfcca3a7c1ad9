/*
 * Opens the selector's popover on a click and closes it whenever the tracked selected item index
 * changes.
 */
using System;
using System.Linq;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class SearchTokenSelectorPopoverController : BindingController<View, SearchTokenSelector>
{
	/// <summary>
	/// Looks the popover up on each use as the first popover decorator among the layers; this fails
	/// when the component is not a layers decorator or holds no popover.
	/// </summary>
	PopoverDecorator Popover => (View.Component as LayersDecorator).LayersComponents.OfType<PopoverDecorator>().First();

	protected override void Start()
	{
		Track(() => Element.ItemsView.SelectedItemIndex, ClosePopover);
		View.ViewStateEvent += OnClick;
	}

	protected override void Finish()
	{
		View.ViewStateEvent -= OnClick;
		base.Finish();
	}

	void ClosePopover()
	{
		Popover.Hide();
	}

	void OnClick(ViewStateEvent @event)
	{
		// Unlike several other controllers here, an event with no type is ignored.
		if (@event.Type != ViewStateEventType.Click)
			return;
		Popover.Show();
	}
}
