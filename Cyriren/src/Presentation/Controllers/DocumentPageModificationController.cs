/*
 * Turns the rotate-left, rotate-right and remove buttons of one page element into edits of the
 * underlying page, and records each edit with the parent processor page's undo/redo manager. Each
 * handler applies the change first and then registers a pair of delegates that reverse and repeat
 * it. The buttons are visible only while the element is selected.
 */
using Cyriren.Presentation.Elements;
using System;

namespace Cyriren.Presentation.Controllers;

internal class DocumentPageModificationController : Controller<DocumentPageElement>
{
    private DocumentProcessorPage _documentProcessorPage;

    protected override void Start()
    {
        // Resolved once at start, because every handler registers its undo/redo pair with this
        // page's UndoRedoManager.
        _documentProcessorPage = Element.FindParent<DocumentProcessorPage>();

        Element.RotateLeftButton.Hit += OnRotateLeftClick;
        Element.RotateRightButton.Hit += OnRotateRightClick;
        Element.RemoveButton.Hit += OnRemoveButtonClick;

        // Re-evaluates button visibility on each Selected change; the direct call below applies
        // the state the element already has at start.
        Track(() => Element.Selected, UpdateButtonsState);

        UpdateButtonsState();
    }

    protected override void Finish()
    {
        Element.RotateLeftButton.Hit -= OnRotateLeftClick;
        Element.RotateRightButton.Hit -= OnRotateRightClick;
        Element.RemoveButton.Hit -= OnRemoveButtonClick;

        base.Finish();
    }

    private void UpdateButtonsState()
    {
        Element.RotateLeftButton.ShowIfTrueOrHide(Element.Selected, "selection state");
        Element.RotateRightButton.ShowIfTrueOrHide(Element.Selected, "selection state");
        Element.RemoveButton.ShowIfTrueOrHide(Element.Selected, "selection state");
    }

    private void OnRemoveButtonClick(object sender, EventArgs e)
    {
        var document = Element.Page.Document;
        var page = Element.Page;
        // The index is captured before removal so undo can reinsert the same page object at its
        // old position. For example, removing the third page gives index 2, and undo inserts the
        // page back at 2.
        var index = document.Pages.IndexOf(page);

        document.Pages.RemoveAt(index);

        // Регистрируем действие для отмены и повтора

        var undoAction = () =>
        {
            document.Pages.Insert(index, page);
            return Task.FromResult(true);
        };

        var redoAction = () =>
        {
            document.Pages.RemoveAt(index);
            return Task.FromResult(true);
        };

        _documentProcessorPage.UndoRedoManager.RegisterAction(undoAction, redoAction);
    }

    private async void OnRotateLeftClick(object sender, EventArgs e)
    {
        var page = Element.Page;

        // The undo/redo pair is registered only after the rotation has finished.
        await RotateLeft(page);

        // Undoing a left rotation is a right rotation of the same page. Both delegates go through
        // the helpers, so the matching button's spinner shows during undo and redo too.
        Task undoAction()
        {
            return RotateRight(page);
        }

        Task redoAction()
        {
            return RotateLeft(page);
        }

        _documentProcessorPage.UndoRedoManager.RegisterAction(undoAction, redoAction);
    }

    private async void OnRotateRightClick(object sender, EventArgs e)
    {
        var page = Element.Page;

        await RotateRight(page);

        Task undoAction()
        {
            return RotateLeft(page);
        }

        Task redoAction()
        {
            return RotateRight(page);
        }

        _documentProcessorPage.UndoRedoManager.RegisterAction(undoAction, redoAction);
    }

    private async Task RotateLeft(Services.IDocumentPage page)
    {
        // The spinner wraps only the awaited page call, whether this runs from a click or from
        // undo/redo.
        Element.RotateLeftButton.ActivityIndicator.StartLoad();
        await page.RotateLeft();
        Element.RotateLeftButton.ActivityIndicator.StopLoad();
    }

    private async Task RotateRight(Services.IDocumentPage page)
    {
        Element.RotateRightButton.ActivityIndicator.StartLoad();
        await page.RotateRight();
        Element.RotateRightButton.ActivityIndicator.StopLoad();
    }
}
