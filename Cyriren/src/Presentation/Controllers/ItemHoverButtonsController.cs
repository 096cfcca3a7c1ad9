/*
 * Mirrors an item's HoverButtons into its ActionButtons: Start copies the current hover buttons,
 * and each later collection change is replayed by index.
 */
using System;
using System.Collections.Specialized;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers;

class ItemHoverButtonsController : Controller<Item>
{
	protected override void Start()
	{
		Track((INotifyCollectionChanged)Element.HoverButtons, OnHoverButtonsCollectionChanged);
		FillActionButtons();
	}

	private void FillActionButtons()
	{
		for (int i = 0; i < Element.HoverButtons.Count; i++)
		{
			Element.ActionButtons.Add(Element.HoverButtons[i]);
		}
	}

	private void OnHoverButtonsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		// Reset removes buttons from the front until it meets one marked Internal; that button and
		// every button after it stay.
		if (args.Action == NotifyCollectionChangedAction.Reset)
		{
			while (Element.ActionButtons.Count > 0)
			{
				HoverButton button = Element.ActionButtons[0];
				if (button.Internal == true)
				{
					break;
				}

				Element.ActionButtons.Remove(button);
			}
		}
		else
		{
			// Old and new indexes are used unchanged in ActionButtons, and only the first new item
			// is inserted.
			if (args.OldItems != null)
			{
				Element.ActionButtons.RemoveAt(args.OldStartingIndex);
			}

			if (args.NewItems != null)
			{
				Element.ActionButtons.Insert(args.NewStartingIndex, args.NewItems[0] as HoverButton);
			}
		}
	}
}
