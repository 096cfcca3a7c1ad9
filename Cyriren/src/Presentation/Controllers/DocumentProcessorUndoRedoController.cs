/*
 * Wires the processor page's undo, redo and save toolbar buttons to its UndoRedoManager and
 * SaveDelegate. Each Changed event from the manager refreshes undo and redo from CanUndo and
 * CanRedo. Save is enabled only when there is something to undo. Saving serializes Panel1's
 * document, passes the data to SaveDelegate and closes the page.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class DocumentProcessorUndoRedoController : Controller<DocumentProcessorPage>
{
    protected override void Start()
    {
        Element.ToolBar.UndoButton.Hit += OnUndoClick;
        Element.ToolBar.RedoButton.Hit += OnRedoClick;
        Element.ToolBar.SaveButton.Hit += OnSaveButtonClick;

        Element.UndoRedoManager.Changed += OnUndoRedoStateChanged;

        UpdateUndoRedoEnabling();
        UpdateSaveEnabling();
    }

    protected override void Finish()
    {
        Element.ToolBar.UndoButton.Hit -= OnUndoClick;
        Element.ToolBar.RedoButton.Hit -= OnRedoClick;
        Element.ToolBar.SaveButton.Hit -= OnSaveButtonClick;

        base.Finish();
    }

    private void UpdateUndoRedoEnabling()
    {
        Element.ToolBar.UndoButton.Enabled = Element.UndoRedoManager.CanUndo;
        Element.ToolBar.RedoButton.Enabled = Element.UndoRedoManager.CanRedo;
    }

    private async void OnRedoClick(object sender, EventArgs e)
    {
        // The spinner covers the whole awaited redo, which may be a slow page rotation.
        Element.ToolBar.RedoButton.ActivityIndicator.StartLoad();

        await Element.UndoRedoManager.Redo();

        Element.ToolBar.RedoButton.ActivityIndicator.StopLoad();
    }

    private async void OnUndoClick(object sender, EventArgs e)
    {
        Element.ToolBar.UndoButton.ActivityIndicator.StartLoad();

        await Element.UndoRedoManager.Undo();

        Element.ToolBar.UndoButton.ActivityIndicator.StopLoad();
    }

    private void UpdateSaveEnabling()
    {
        // Save follows CanUndo, so it is off whenever the manager reports nothing to undo, for
        // example before any edit.
        Element.ToolBar.SaveButton.Enabled = Element.UndoRedoManager.CanUndo;
    }

    private async void OnSaveButtonClick(object sender, EventArgs e)
    {
        // Without a save delegate, the button just closes the page.
        if (Element.SaveDelegate == null)
        {
            Element.Close();
            return;
        }

        Element.ToolBar.SaveButton.ActivityIndicator.StartLoad();
        try
        {
            // The page closes only after both the document save and the delegate have completed.
            var data = await Element.Panel1.Document.Save();
            await Element.SaveDelegate(data);
            Element.Close();
        }
        catch(Exception ex)
        {
            // Failures from either await surface as CyrirenException, and the finally block still
            // stops the spinner.
            throw new CyrirenException(ex);
        }
        finally
        {
            Element.ToolBar.SaveButton.ActivityIndicator.StopLoad();
        }

        
    }

    private void OnUndoRedoStateChanged()
    {
        UpdateUndoRedoEnabling();
        UpdateSaveEnabling();
    }
}
