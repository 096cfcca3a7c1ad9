/*
 * Enforces single selection over a panel's navigation buttons. It subscribes to each button's
 * PropertyChanged and resubscribes when the collection changes. Selecting a button deselects the
 * others and invokes its Navigate. If the selected button becomes hidden, selection moves to the
 * first visible button. It also accents the first visible button when both the application flag
 * and AccentTopButton are on.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Cyriren.Presentation.Bindings;

namespace Cyriren.Presentation.Elements.Controllers
{
	internal sealed class NavigationPanelController : Controller<NavigationPanel>
	{
		/// <summary>
		/// Snapshot of the buttons actually subscribed, so unsubscribing removes exactly these even
		/// after the collection has changed.
		/// </summary>
		private readonly List<NavigationButton> _buttons = new List<NavigationButton>();

		protected override void Start()
		{
			Track((INotifyCollectionChanged)Element.NavigationButtons, UpdateSubscribtions);
			Track(() => Element.AccentTopButton, AccentFirstButtonIfNeeded);

			UpdateSubscribtions();
			// Ensures one visible button is selected at start; setting Selected here triggers
			// TrySelectButton and navigation.
			SelectFirstButtonIfNoOneSelected();

			AccentFirstButtonIfNeeded();
		}

		protected override void Finish()
		{
			foreach (NavigationButton button in _buttons)
				button.PropertyChanged -= OnButtonPropertyChanged;

			_buttons.Clear();
			base.Finish();
		}

		private void UpdateSubscribtions()
		{
			foreach (NavigationButton button in _buttons)
				button.PropertyChanged -= OnButtonPropertyChanged;

			_buttons.Clear();
			_buttons.AddRange(Element.NavigationButtons);

			foreach (NavigationButton button in _buttons)
				button.PropertyChanged += OnButtonPropertyChanged;
		}

		private void OnButtonPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			var button = sender as NavigationButton;

			if (button == null)
				return;

			// Only a change to true is handled. The deselections made by TrySelectButton arrive
			// here with Selected false and return early, which stops recursion.
			if (args.PropertyName == nameof(NavigationButton.Selected))
			{
				if (!button.Selected)
					return;

				TrySelectButton(button);
			}

			if (args.PropertyName == nameof(NavigationButton.Visibility))
			{
				if (!button.Selected)
					return;

				if (!button.IsHidden())
					return;

				SelectFirstButtonIfNoOneSelected();
				AccentFirstButtonIfNeeded();
			}
		}

		private void TrySelectButton(NavigationButton selectedButton)
		{
			// for dropped TopButtonsPanel buttons in groups
			if (!Element.NavigationButtons.Contains(selectedButton))
				return;

			// check if button isn't visible since it can't be Selected = false in this case
			if (selectedButton.IsHidden())
			{
				// will reject selection
				selectedButton.Selected = false;
				return;
			}

			// Keeps at most one button selected. Each deselection re-enters
			// OnButtonPropertyChanged, which ignores it because Selected is false.
			foreach (NavigationButton button in Element.NavigationButtons)
			{
				if (selectedButton == button)
					continue;

				if (!button.Selected)
					continue;

				button.Selected = false;
			}

			selectedButton.Navigate?.Invoke();
		}

		/// <summary>
		/// For example, with buttons A (selected but hidden), B and C, no visible selected button
		/// is found. All are deselected, B is taken as the first visible button, and B.Selected =
		/// true routes through TrySelectButton to B's Navigate.
		/// </summary>
		private void SelectFirstButtonIfNoOneSelected()
		{
			var selectedButton = Element.NavigationButtons.FirstOrDefault(x => x.Selected && !x.IsHidden());

			foreach (NavigationButton button in Element.NavigationButtons)
			{
				if (button == selectedButton)
					continue;

				button.Selected = false;
			}

			// issue with selecting all buttons and hiding one of them
			if (selectedButton == null)
				selectedButton = Element.NavigationButtons.FirstOrDefault(x => !x.IsHidden());

			if (selectedButton != null)
				selectedButton.Selected = true;
		}

		private void AccentFirstButtonIfNeeded()
		{
			if (!Application.Current.AccentTopNavigationButton)
				return;

			// we treat first displayable (not hidden) button as first
			var firstButton = Element.NavigationButtons.FirstOrDefault(x => !x.IsHidden());

			// Accent is recomputed for every button, so a previously accented button loses it when
			// another becomes first visible.
			foreach (NavigationButton button in Element.NavigationButtons)
				button.Accent = Element.AccentTopButton && button == firstButton;
		}
	}
}
