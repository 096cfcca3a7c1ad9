/*
 * Keeps a dependent page in navigation in step with the list's selected model. Item clicks,
 * SelectedModel changes and Active changes all lead to ProcessSelectedItem, which either builds a
 * page with CreateItemPageDelegate or shows a shared null page. The page shown is held in
 * _currentDependentPage, whose Closed event clears the selection. _controlledNavigation suppresses
 * that clearing while this controller itself replaces pages.
 */
using System;
using System.Linq.Expressions;
using Cyriren.Presentation.Bindings;

namespace Cyriren.Presentation.Elements.Controllers
{
	internal class ListPageSelectionController : Controller<ListPage>
	{
		private readonly NullPage _nullPage = new NullPage();
		private bool _controlledNavigation;
		private object _previousProcessedItem;
		private Page _currentDependentPage;

		protected override void Start()
		{
			// Clicking the already-selected model would not change SelectedModel, so OnItemClick
			// re-runs processing with processSameSelection instead of the default click.
			Element.ItemsView.ItemClickDelegate = OnItemClick;

			InvokeAndTrack(() => Element.CreateItemPageDelegate, UpdateSelectionEnabling);
			Track(() => Element.SelectedModel, ProcessSelectedItem);
			Track(() => Element.Active, ProcessSelectedItem);

			ProcessSelectedItem();
		}

		protected override void Finish()
		{
			// Detaches the Closed handler from the current page before finishing.
			SetCurrentPage(null);
			base.Finish();
		}

		private void OnItemClick(Item item)
		{
			if (Equals(Element.SelectedModel, item.Model))
			{
				ProcessSelectedItem(processSameSelection: true);
				return;
			}

			Element.ItemsView.DefaultItemClick(item);
		}

		private void ProcessSelectedItem() => ProcessSelectedItem(processSameSelection: false);

		private void ProcessSelectedItem(bool processSameSelection)
		{
			if (Element.Parent == null)
				return;

			if (!Element.Active)
				return;

			// Without a page factory there is nothing to show, so the hit is emulated on the
			// selected item, if any, and the selection is cleared.
			if (Element.CreateItemPageDelegate == null)
			{
				Element.ItemsView.SelectedItem?.EmulateHit();
				Element.SelectedModel = null;
			}

			if (Element.SelectedModel == null)
				_previousProcessedItem = null;

			if (Element.CreateItemPageDelegate == null)
			{
				Element.Navigation.MakeLastOnHorizontalStack();
				return;
			}

			if (Element.SelectedModel == null)
			{
				ShowNullPage();
				return;
			}

			// The same model is not rebuilt twice. For example, if SelectedModel is A and A was
			// processed last, only a click on A (processSameSelection) makes a new page.
			if (!processSameSelection && Equals(_previousProcessedItem, Element.SelectedModel))
				return;

			_previousProcessedItem = Element.SelectedModel;
			Page page = Element.CreateItemPageDelegate(Element.SelectedModel);

			if (page == null)
			{
				ShowNullPage();
				return;
			}

			ShowPage(page);
		}

		private void ShowNullPage()
		{
			// The null page is only shown when this list sits in the left page of the sandwich
			// inside the Cyriren navigation page.
			if (!IsLeftCyrirenPage())
				return;

			// With no page shown yet, the null page is pushed. Otherwise it replaces the current
			// page, and is recorded only if ShowPageInsteadOf reports success.
			if (_currentDependentPage == null)
			{
				ShowPage(_nullPage);
				return;
			}

			_controlledNavigation = true;

			try
			{
				if (Element.Navigation.ShowPageInsteadOf(_nullPage, _currentDependentPage))
					SetCurrentPage(_nullPage);
			}
			finally
			{
				_controlledNavigation = false;
			}
		}

		private void ShowPage(Page page)
		{
			_controlledNavigation = true;

			try
			{
				Element.Navigation.ShowPage(page);
				SetCurrentPage(page);
			}
			finally
			{
				_controlledNavigation = false;
			}
		}

		/// <summary>
		/// Moves the Closed subscription to the new page, so only the current dependent page can
		/// clear the selection.
		/// </summary>
		private void SetCurrentPage(Page page)
		{
			if (_currentDependentPage != null)
				_currentDependentPage.Closed -= OnDependentPageDisappeared;

			_currentDependentPage = page;

			if (_currentDependentPage != null)
				_currentDependentPage.Closed += OnDependentPageDisappeared;
		}

		private bool IsLeftCyrirenPage()
		{
			CyrirenNavigationPage cyrirenNavigationPage = Element.FindParent<CyrirenNavigationPage>();

			if (cyrirenNavigationPage == null)
				return false;

			SandwichNavigationPage sandwichNavigationPage = Element.FindParent<SandwichNavigationPage>();

			if (sandwichNavigationPage == null)
				return false;

			return cyrirenNavigationPage.LeftPage == sandwichNavigationPage;
		}

		private void OnDependentPageDisappeared(object sender, EventArgs e)
		{
			// Closures caused by this controller's own ShowPage or ShowPageInsteadOf must not
			// reset the selection.
			if (_controlledNavigation)
				return;

			Element.SelectedModel = null;
		}

		private void UpdateSelectionEnabling()
		{
			// The list is selectable only while a page factory exists.
			Element.ItemsView.DisableSelection = Element.CreateItemPageDelegate == null;
		}
	}
}
