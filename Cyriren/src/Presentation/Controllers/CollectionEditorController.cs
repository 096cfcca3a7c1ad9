using System.Linq.Expressions;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

class CollectionEditorController : Controller<CollectionEditor>
{
    private EditFormPage? _currentChildPage;
    /// <summary>
    /// Suppresses ProcessSelectedItem while the code sets the selection itself, so no second edit
    /// page opens.
    /// </summary>
    private bool _skipSelectionProcessing;

    private ItemsView ItemsView => Element.ItemsView;

    protected override void Start()
    {
        Track(() => ItemsView.SelectedItem, ProcessSelectedItem);
        Track(() => Element.CreateItemEditPageDelegate, UpdateSelectionEnabling);
        UpdateSelectionEnabling();

        Element.NewItem.Hit += OnAddNewItemClicked;
    }

    protected override void Finish()
    {
        Element.NewItem.Hit -= OnAddNewItemClicked;

        if (_currentChildPage != null)
        {
            _currentChildPage.Closed -= OnChildPageDisappeared;
        }

        _currentChildPage = null;

        base.Finish();
    }

    /// <summary>
    /// Clears the selection when no child page is open, or when the last visible page is the
    /// enclosing sandwich page.
    /// </summary>
    private void UpdateSelectedItem()
    {
        if (_currentChildPage == null)
        {
            ItemsView.SelectedItem = null;
            return;
        }

        var navigationPage = Element.FindParent<CyrirenNavigationPage>();
        var sandwichNavigationPage = Element.FindParent<SandwichNavigationPage>();

        if (navigationPage == null)
        {
            return;
        }

        var pages = new List<Page>();

        if (navigationPage.LeftPage != null)
        {
            pages.Add(navigationPage.LeftPage);
        }

        pages.AddRange(navigationPage.RightPages);

        if (pages.LastOrDefault() == sandwichNavigationPage)
        {
            ItemsView.SelectedItem = null;
        }
    }

    /// <summary>
    /// Adds the new model to Objects before selecting it; a null page leaves the collection
    /// unchanged.
    /// </summary>
    private async void OnAddNewItemClicked(object? _, EventArgs e)
    {
        var page = CreateChildPage(null);

        if (_currentChildPage != null)
        {
            _currentChildPage.Closed -= OnChildPageDisappeared;
        }

        _currentChildPage = page;

        if (page == null)
        {
            return;
        }

        Element.Objects.Add(page.Model);

        // Short delay so the items view can pick up the new item before it is selected.
        await Task.Delay(100);

        _skipSelectionProcessing = true;
        ItemsView.SelectedItemModel = page.Model;
        _skipSelectionProcessing = false;

        ShowChildPage(page);
    }

    private void ProcessSelectedItem()
    {
        if (_skipSelectionProcessing)
        {
            return;
        }

        // Without an edit-page factory, the selection is cleared, so nothing opens.
        if (Element.CreateItemEditPageDelegate == null)
        {
            Element.SelectedItem = null;
        }

        if (Element.SelectedItem == null)
        {
            return;
        }

        var model = ItemsView.SelectedItem!.Model!;

        if (_currentChildPage != null)
        {
            _currentChildPage.Closed -= OnChildPageDisappeared;
        }

        _currentChildPage = CreateChildPage(model);

        if (_currentChildPage != null)
        {
            _skipSelectionProcessing = true;
            ItemsView.SelectedItemModel = _currentChildPage.Model;
            _skipSelectionProcessing = false;

            ShowChildPage(_currentChildPage);
        }
    }

    private void ShowChildPage(EditFormPage page)
    {
        var navigationPage = Element.FindParent<Page>()!;

        // The parent link is set only when the enclosing page is itself an edit form.
        page.ParentPage = navigationPage as EditFormPage;
        navigationPage.Navigation.ShowPageAfter(page);
    }

    private EditFormPage? CreateChildPage(object? model)
    {
        var page = Element.CreateItemEditPageDelegate?.Invoke(model);

        if (page != null)
        {
            // A null model means creating a new item, otherwise editing the given one.
            page.EditMode = model == null ? EditMode.Create : EditMode.Update;
            // Saving writes the form's values into its model and publishes it, so the row follows.
            page.SaveDelegate ??= () => Task.CompletedTask;
            page.Closed += OnChildPageDisappeared;
        }

        return page;
    }

    private void OnChildPageDisappeared(object? sender, EventArgs e)
    {
        // Prefers the tracked page; the sender is used only when no page is tracked.
        var page = _currentChildPage ?? sender as EditFormPage;

        if (page == null)
        {
            return;
        }

        page.Closed -= OnChildPageDisappeared;
        _currentChildPage = null;

        // Index taken before the selection is cleared; -1 if nothing is selected.
        var selectedIndex = Element.Objects.IndexOf(Element.SelectedItem!);

        UpdateSelectedItem();

        if (page.CompletionState == EditFormCompletionState.Cancelled)
        {
            // A cancelled create removes the placeholder model that was added on open.
            if (page.EditMode == EditMode.Create)
            {
                Element.SelectedItem = null;
                Element.Objects.Remove(page.Model!);
            }
            else
            {
                Element.SelectedItem = null;
            }

            return;
        }

        if (page.CompletionState == EditFormCompletionState.Deleted)
        {
            Element.SelectedItem = null;
            Element.Objects.Remove(page.Model!);

            // After a delete, selection moves to the item now at the same index, or to the
            // previous one when the last item was removed. For example, deleting index 2 of 3
            // selects the new index 1.
            if (selectedIndex >= 0)
            {
                if (selectedIndex < Element.Objects.Count)
                {
                    Element.SelectedItem = Element.Objects[selectedIndex];
                }
                else if (selectedIndex > 0)
                {
                    Element.SelectedItem = Element.Objects[selectedIndex - 1];
                }
            }

            return;
        }

        if (page.CompletionState == EditFormCompletionState.Commited)
        {
            Element.SelectedItem = null;
        }
    }

    private void UpdateSelectionEnabling()
    {
        Element.ItemsView.DisableSelection = Element.CreateItemEditPageDelegate == null;
    }
}
