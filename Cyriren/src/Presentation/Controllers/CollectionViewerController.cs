/*
 * Opens a detail page for the selected item. When the items view's selection changes,
 * CreateItemViewPageDelegate builds a page from the selected model, which is shown through the
 * nearest FormPage's navigation. Only one child page is tracked: its Disappeared handler moves
 * from the old page to the new one. When that page disappears, the selection may be cleared.
 * Selection is disabled while no delegate is set.
 */
namespace Cyriren.Presentation.Controllers
{
	using System;
	using Presentation.Elements;

	internal class CollectionViewerController : ElementController<CollectionViewer>
	{
		Page _currentChildPage;

		protected override void Bind()
		{
			Track(() => ItemsView.SelectedItem, ProcessSelectedItem);
			Track(() => Element.CreateItemViewPageDelegate, UpdateSelectionEnabling);

			UpdateSelectionEnabling();

			// Applies a default only when no text has been set.
			Element.NoItemsText = Element.NoItemsText ?? "Пусто";

			RefreshSelection();
		}

		protected override void Unbind()
		{
			if (_currentChildPage != null)
			{
				_currentChildPage.Disappeared -= OnChildPageDisappeared;
			}

			_currentChildPage = null;

			base.Unbind();
		}

		void UpdateSelectedItem()
		{
			RunOnUIThread(() =>
			{
				var sandwichPage = Element.FindParent<CyrirenNavigationPage>();
				var drawer = Element.FindParent<SandwichNavigationPage>();

				// Runs on the UI thread, and clears the selection only when a
				// CyrirenNavigationPage ancestor exists whose LeftPage is not the
				// SandwichNavigationPage ancestor.
				if (sandwichPage != null && sandwichPage.LeftPage != drawer)
				{
					ItemsView.SelectedItem = null;
				}
			});
		}

		void RefreshSelection()
		{
			if (Element.CreateItemViewPageDelegate == null)
			{
				Element.SelectedItem = null;
			}

			ProcessSelectedItem();
		}

		void ProcessSelectedItem()
		{
			if (Element.CreateItemViewPageDelegate == null)
			{
				Element.SelectedItem = null;
			}

			var choosingPage = Element.FindParent<FormPage>();

			// A cleared selection opens nothing, so resetting SelectedItem to null does not
			// trigger navigation.
			if (ItemsView.SelectedItem == null)
			{
				return;
			}

			if (_currentChildPage != null)
			{
				// The previous page is unsubscribed first, so only the newest page can reset the
				// selection.
				_currentChildPage.Disappeared -= OnChildPageDisappeared;
			}

			_currentChildPage = Element.CreateItemViewPageDelegate?.Invoke(ItemsView.SelectedItem.Model);

			if (_currentChildPage != null)
			{
				_currentChildPage.Disappeared += OnChildPageDisappeared;

				choosingPage.Navigation.ShowPage(_currentChildPage);
			}
		}

		void OnChildPageDisappeared(object sender, EventArgs e)
		{
			_currentChildPage.Disappeared -= OnChildPageDisappeared;
			_currentChildPage = null;

			UpdateSelectedItem();
		}

		void UpdateSelectionEnabling()
		{
			Element.ItemsView.DisableSelection = Element.CreateItemViewPageDelegate == null;
		}

		ItemsView ItemsView => Element.ItemsView;
	}
}
