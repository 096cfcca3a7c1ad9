/*
 * Container that holds two chevron buttons and a Position value; Position raises a change event
 * only when a different value is set, and DocumentMergerPage starts it at OneToOne.
 */
namespace Cyriren.Presentation.Elements;

internal class DocumentProcessorSplitter : Container
{
    private DocumentProcessorSplitterPosition _position;

    public Button ReduceLeftButton { get; } = new Button(IconType.ChevronLeft, ButtonStyle.Grey);
    public Button ReduceRightButton { get; } = new Button(IconType.ChevronRight, ButtonStyle.Grey);

    public DocumentProcessorSplitter()
    {
        ReduceLeftButton.Parent = this;
        ReduceRightButton.Parent = this;
    }

    public DocumentProcessorSplitterPosition Position
    {
        get => _position;
        set
        {
            if (_position == value)
                return;

            _position = value;
            FirePropertyChanged(nameof(Position));
        }
    }
}
