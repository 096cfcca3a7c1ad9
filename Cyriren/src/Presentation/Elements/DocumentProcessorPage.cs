/*
 * Base for the modal document pages: builds a toolbar, a splitter, a fresh undo/redo manager, a
 * panel for the first document and, only when a second document is given, a second panel. Open and
 * Close also set and clear the application's modal page, and the toolbar's close button calls
 * Close.
 */
using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Elements;

internal abstract class DocumentProcessorPage : Page
{
    public DocumentProcessorToolBar ToolBar { get; } = new();
    public DocumentProcessorSplitter Splitter { get; } = new();

    public DocumentPanel Panel1 { get; private set; }
    public DocumentPanel Panel2 { get; private set; }
    public IUndoRedoManager UndoRedoManager { get; protected set; }

    internal override bool IsModal => true;

    public Func<byte[], Task> SaveDelegate { get; set; }

    internal DocumentProcessorPage(IDocument document1, IDocument document2)
    {
        if (document1 == null)
            throw new ArgumentNullException(nameof(document1));

        UndoRedoManager = new UndoRedoManager();

        ToolBar.Parent = this;
        Splitter.Parent = this;

        Panel1 = new DocumentPanel(document1);
        Panel1.Parent = this;

        // Panel2 stays null without a second document, so code that uses it must check for null.
        if (document2 != null)
        {
            Panel2 = new DocumentPanel(document2);
            Panel2.Parent = this;
        }

        ToolBar.CloseButton.ActionDelegate = Close;
    }

    public void Open()
    {
        base.Open();
        Application.Current.ModalPage = this;
    }

    public void Close()
    {
        base.Close();
        Application.Current.ModalPage = null;
    }
}
