/*
 * Drives keyboard navigation of a selector's item list from key-down events. The arrow keys move a
 * single highlight among hittable items. Enter hits the highlighted item, or the only hittable
 * item when nothing is highlighted, and then hides the popover.
 */
using System.Collections.ObjectModel;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class ItemSelectorInputKeyboardController : BindingController<View, ItemSelectorInput>
{
	protected override void Start()
	{
		View.ViewStateEvent += OnKeyDown;
	}

	protected override void Finish()
	{
		View.ViewStateEvent -= OnKeyDown;
		base.Finish();
	}

	void OnKeyDown(ViewStateEvent @event)
	{
		// Untyped events are handled as key presses too; an empty item list ignores every key.
		if (@event.Type.HasValue && @event.Type.Value != ViewStateEventType.KeyDown)
			return;
		var items = Element.ItemsView.Items;
		if (items.Count == 0) return;
		string key = @event.Data?.ToString();
		if (key == "Enter")
		{
			int index = GetItemIndexToSelect(items);
			if (index >= 0)
			{
				items[index].Highlighted = false;
				(items[index] as IInteractive).Hit();
				((ItemSelectorInputComponent)View.Component).HidePopover();
			}
		}
		else if (key == "ArrowDown")
		{
			int highlitedIndex = GetHighlitedItemIndex(items);
			// The scan starts just after the highlight, or at 0 when nothing is highlighted, and
			// stops at the first hittable item; past the last hittable item nothing changes, with
			// no wraparound.
			for (int i = highlitedIndex + 1; i < items.Count; i++)
			{
				if (items[i].Hittable)
				{
					if (highlitedIndex >= 0)
						items[highlitedIndex].Highlighted = false;
					items[i].Highlighted = true;
					break;
				}
			}
		}
		else if (key == "ArrowUp")
		{
			int highlitedIndex = GetHighlitedItemIndex(items);
			// With no highlight, starting at Count makes the scan begin at the last item, and the
			// Count check below then skips clearing an old highlight.
			if (highlitedIndex == -1)
				highlitedIndex = items.Count;
			for (int i = highlitedIndex - 1; i >= 0; i--)
			{
				if (items[i].Hittable)
				{
					if (highlitedIndex < items.Count)
						items[highlitedIndex].Highlighted = false;
					items[i].Highlighted = true;
					break;
				}
			}
		}
	}

	static int GetItemIndexToSelect(ObservableCollection<Item> items)
	{
		int itemIndex = GetHighlitedItemIndex(items);
		if (itemIndex >= 0)
			return itemIndex;

		// Without a highlight, an item is picked only if exactly one is hittable: hittable items
		// at 2 only give 2, at 1 and 3 give -1, and none give -1.
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].Hittable)
			{
				if (itemIndex >= 0)
					return -1;
				itemIndex = i;
			}
		}
		return itemIndex;
	}

	/// <summary>
	/// Returns the first highlighted index, or -1 when no item is highlighted.
	/// </summary>
	static int GetHighlitedItemIndex(ObservableCollection<Item> items)
	{
		int itemIndex = -1;
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].Highlighted)
			{
				itemIndex = i;
				break;
			}
		}

		return itemIndex;
	}
}
