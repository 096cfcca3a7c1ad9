/*
 * Toolbar for document processor pages with undo, redo, save and close buttons and a caption
 * label, all parented at construction; DocumentProcessorPage wires CloseButton to its own Close
 * method.
 */
namespace Cyriren.Presentation.Elements;

internal class DocumentProcessorToolBar : Container
{
    public Button UndoButton { get; } = new(IconType.Undo, ButtonStyle.Grey);
    public Button RedoButton { get; } = new(IconType.Redo, ButtonStyle.Grey);
    public Button SaveButton { get; } = new("Сохранить", ButtonStyle.Grey);
    public Button CloseButton { get; } = new(IconType.Cross, ButtonStyle.Grey);

    #region Document Name

    public Label DocumentName { get; } = new Label {Text = "Документ", Style = TextStyle.Caption};

    #endregion

    public DocumentProcessorToolBar()
    {
        DocumentName.Parent = this;
        
        UndoButton.Parent = this;
        RedoButton.Parent = this;
        SaveButton.Parent = this;
        CloseButton.Parent = this;
    }
}
