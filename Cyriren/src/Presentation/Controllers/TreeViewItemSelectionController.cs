/*
 * Opens a page for the tree item the user selects and clears the selection after that page closes.
 * A selection change builds a page from the selected node's model through CreateItemPageDelegate,
 * hooks its Closed event, and shows it through the nearest FormPage's navigation, falling back to
 * a TreePage. Selection is disabled while no delegate is set. One child page is tracked at a time;
 * its Closed handler is unhooked before a new page replaces it and when the controller finishes.
 */
namespace Cyriren.Presentation.Controllers;
class TreeViewItemSelectionController : Controller<TreeView>
{
	Page _currentChildPage;
	ItemsView ItemsView => Element.ItemsView;

	protected override void Start()
	{
		Track(() => ItemsView.SelectedItem, ProcessSelectedItem);
		Track(() => Element.CreateItemPageDelegate, UpdateSelectionEnabling);
		UpdateSelectionEnabling();

		Element.NoItemsText = Element.NoItemsText ?? "Пусто";

		RefreshSelection();
	}

	protected override void Finish()
	{
		if (_currentChildPage != null)
		{
			_currentChildPage.Closed -= OnChildPageDisappeared;
		}

		_currentChildPage = null;

		base.Finish();
	}

	void UpdateSelectedItem()
	{
		Dispatcher.RunOnMainThread(() =>
		{
			var nav = Element.FindParent<CyrirenNavigationPage>();
			var sNav = Element.FindParent<SandwichNavigationPage>();

			// Without a parent navigation page the selection is left as it is.
			if (nav == null)
			{
				return;
			}

			var pages = new List<Page>();

			if (nav.LeftPage != null)
			{
				pages.Add(nav.LeftPage);
			}

			pages.AddRange(nav.RightPages);

			//т.к.
			//страница листа - будет первой в навигации
			//поэтому надо чтобы форма точно была последней в навигации разделов
			if (pages.LastOrDefault() == sNav || _currentChildPage == null)
			{
				ItemsView.SelectedItem = null;
			}
		});
	}

	void RefreshSelection()
	{
		if (Element.CreateItemPageDelegate == null)
		{
			Element.SelectedItem = null;
		}

		ProcessSelectedItem();
	}

	void ProcessSelectedItem()
	{
		if (Element.CreateItemPageDelegate == null)
		{
			Element.SelectedItem = null;
		}

		if (ItemsView.SelectedItem == null)
		{
			return;
		}

		if (_currentChildPage != null)
		{
			_currentChildPage.Closed -= OnChildPageDisappeared;
		}

		// The selected item's model is read as a TreeNode and the page is built from that node's
		// own model; a null delegate leaves no page to show.
		_currentChildPage = Element.CreateItemPageDelegate?.Invoke((ItemsView.SelectedItem.Model as TreeNode).Model);

		if (_currentChildPage != null)
		{
			_currentChildPage.Closed += OnChildPageDisappeared;

			var formPage = Element.FindParent<FormPage>();
			if (formPage != null)
			{
				formPage.Navigation.ShowPage(_currentChildPage);
				return;
			}

			var treePage = Element.FindParent<TreePage>();
			if (treePage != null)
			{
				treePage.Navigation.ShowPage(_currentChildPage);
				return;
			}
		}
	}

	void OnChildPageDisappeared(object sender, EventArgs e)
	{
		_currentChildPage.Closed -= OnChildPageDisappeared;
		_currentChildPage = null;
		UpdateSelectedItem();
	}

	void UpdateSelectionEnabling()
	{
		Element.ItemsView.DisableSelection = Element.CreateItemPageDelegate == null;
	}
}
