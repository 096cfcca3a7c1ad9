/*
 * Visual element for one document page: a number caption, the page image, rotate, remove and
 * insert-before and insert-after buttons, and two merge buttons that start hidden. The constructor
 * parents all of these to the element. Displayed and Selected raise change events only when their
 * value actually changes, so each toggle from the image click notifies listeners once.
 */
using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Elements;

internal class DocumentPageElement : Container
{
    private bool _displayed;
    private bool _selected;

    /// <summary>
    /// Value is read from page.Number only in the constructor; nothing in this class refreshes it.
    /// </summary>
    public Label<int> PageNumber { get; } = new Label<int> {Style = TextStyle.Caption, Formatter = PageNumberToString};
    public Image Image { get; } = new Image();
    
    public Button RotateLeftButton { get; } = new Button(IconType.LeftRotation, ButtonStyle.Grey);
    public Button RotateRightButton { get; } = new Button(IconType.RightRotation, ButtonStyle.Grey);
    public Button RemoveButton { get; } = new Button(IconType.Trash, ButtonStyle.Grey);
    public Button StartMergeBeforeButton { get; } = new Button(IconType.InsertAbove, ButtonStyle.Grey);
    public Button StartMergeAfterButton { get; } = new Button(IconType.InsertBelow, ButtonStyle.Grey);
    public DocumentMergeButton TopMergeButton { get; } = new DocumentMergeButton();
    public DocumentMergeButton BottomMergeButton { get; } = new DocumentMergeButton();

    internal ActivityIndicator ActivityIndicator { get; } = new ActivityIndicator();

    public DocumentPageElement(IDocumentPage page)
    {
        Page = page;

        PageNumber.Parent = this;
        Image.Parent = this;
        // A click on the page selects it, or clears its selection.
        Image.ActionDelegate = () => Selected = !Selected;

        PageNumber.Value = page.Number;

        TopMergeButton.Parent = this;
        TopMergeButton.Hide();

        BottomMergeButton.Parent = this;
        BottomMergeButton.Hide();

        RotateLeftButton.Parent = this;
        RotateRightButton.Parent = this;
        RemoveButton.Parent = this;
        StartMergeBeforeButton.Parent = this;
        StartMergeAfterButton.Parent = this;
    }

    /// <summary>
    /// The model this element shows, fixed at construction.
    /// </summary>
    internal IDocumentPage Page { get; }

    public bool Displayed
    {
        get => _displayed;
        set
        {
            if (_displayed == value)
                return;

            _displayed = value;
            FirePropertyChanged(nameof(Displayed));
        }
    }

    public bool Selected
    {
        get => _selected;
        set
        {
            if (_selected == value)
                return;

            _selected = value;
            FirePropertyChanged(nameof(Selected));
        }
    }

    /// <summary>
    /// D2 pads to at least two digits: 7 gives "07", 12 gives "12", and 123 stays "123".
    /// </summary>
    private static string PageNumberToString(int number) => number.ToString("D2");

    /// <summary>
    /// Adds nothing to the base teardown.
    /// </summary>
    internal override void Finish()
    {
        base.Finish();
    }
}
