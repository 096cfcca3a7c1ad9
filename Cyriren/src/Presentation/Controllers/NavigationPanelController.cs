/*
 * Manages which navigation panel button is selected and triggers its navigation. Bind shows the
 * add button only when it has a create-page delegate, and resubscribes to every button whenever
 * Buttons changes. If no visible button is selected, Bind clears all selections and selects the
 * first visible non-add button, falling back to any visible one. Selecting a visible button
 * deselects the others and calls its Navigate. Selecting the add button remembers the previously
 * selected button, which is reselected when the add button is deselected and nothing else is
 * selected.
 */
using System.Collections.Generic;
using System.Linq;
using Cyriren;
using System.Linq.Expressions;
using System.Collections.Specialized;
using System.ComponentModel;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.ControllerBinders;

namespace Cyriren.Presentation.Controllers
{
	internal sealed class NavigationPanelController : ElementController<NavigationPanel>
	{
		/// <summary>
		/// A copy of the subscribed buttons, so handlers can be removed even after Buttons has
		/// changed.
		/// </summary>
		List<NavigationButton> _buttons = new();
		NavigationButton _oldSelectedButton;

		protected override void Bind()
		{
			Track(() => Element.AddButton.CreatePageDelegate, UpdateAddButtonVisibility);
			UpdateAddButtonVisibility();

			Track((INotifyCollectionChanged)Element.Buttons, UpdateSubscribtions);
			UpdateSubscribtions();

			if (Element.Buttons.Any(x => x.Selected && !x.Hidden))
				return;

			foreach (var button in Element.Buttons)
				button.Selected = false;

			var button1 = Element.Buttons.FirstOrDefault(x => !(x is NavigationPanelAddButton) && !x.Hidden);
			if (button1 == null)
				button1 = Element.Buttons.FirstOrDefault(x => !x.Hidden);
			if (button1 == null)
				return;
			button1.Selected = true;
		}

		protected override void Unbind()
		{
			foreach (var button in _buttons)
				button.PropertyChanged -= OnButtonSelectionChanged;
			_buttons.Clear();
			base.Unbind();
		}

		private void UpdateSubscribtions()
		{
			foreach (var button in _buttons)
				button.PropertyChanged -= OnButtonSelectionChanged;
			_buttons.Clear();
			_buttons.AddRange(Element.Buttons);
			foreach (var button in _buttons)
				button.PropertyChanged += OnButtonSelectionChanged;
		}

		private void OnButtonSelectionChanged(object sender, PropertyChangedEventArgs args)
		{
			var navigationButton = sender as NavigationButton;
			if (args.PropertyName != nameof(NavigationButton.Selected))
				return;

			// Selecting a button that is not visible is undone at once; the handler is then
			// re-entered with Selected false and returns.
			if (!(navigationButton.IsVisible()))
			{
				navigationButton.Selected = false;
				return;
			}

			if (!navigationButton.Selected)
			{
				if (navigationButton is NavigationPanelAddButton)
				{
					var button = _oldSelectedButton;
					_oldSelectedButton = null;
					if (!Element.Buttons.Any(x => x.Selected) && button != null)
					{
						// The handler is detached while reselecting, so restoring the old button
						// does not call its Navigate again.
						button.PropertyChanged -= OnButtonSelectionChanged;
						button.Selected = true;
						button.PropertyChanged += OnButtonSelectionChanged;
					}
				}
				return;
			}

			foreach (var button in Element.Buttons)
			{
				if (navigationButton!= button && button.Selected)
				{
					if (navigationButton is NavigationPanelAddButton)
						_oldSelectedButton = button;
					// Each deselection re-enters this handler with Selected false; for non-add
					// buttons it returns without doing anything.
					button.Selected = false;
				}
			}

			navigationButton.Navigate?.Invoke();
		}

		void UpdateAddButtonVisibility() =>
			Element.AddButton.HideIfTrueOrShow(Element.AddButton.CreatePageDelegate == null, "create page delegate");
	}
}
