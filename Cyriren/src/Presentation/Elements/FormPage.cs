using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// A page with a form: content elements, stickers above them, header and footer action panels,
/// and the empty and error placeholders shown instead of the content when the page is empty.
/// </summary>
public abstract class FormPage : ContentPage
{
    private bool _empty;
    private bool _invalid;

    protected FormPage()
    {
        HeaderActionPanel = new HeaderActionsPanel(this);
        PageHeader.ActionsPanel = HeaderActionPanel;

        FooterActionPanel = new FooterActionsPanel(this);
        FooterActionPanel.Parent = this;

        EmptyContent.Parent = this;
        ErrorContent.Parent = this;

        AttachChildrenCollection(Content);
        AttachChildrenCollection(Stickers);
    }

    /// <summary>
    /// Elements of the form, in the order they are shown.
    /// </summary>
    public BatchObservableCollection<Element> Content { get; } = new();

    public ObservableCollection<Sticker> Stickers { get; } = new();

    public HeaderActionsPanel HeaderActionPanel { get; }

    public FooterActionsPanel FooterActionPanel { get; }

    internal ActivityIndicator BusyIndicator { get; } = new ActivityIndicator();

    internal EmptyView EmptyContent { get; } = new EmptyView();

    internal ErrorView ErrorContent { get; } = new ErrorView();

    /// <summary>
    /// Text shown by the empty placeholder.
    /// </summary>
    public string EmptyContentText
    {
        get => EmptyContent.Text;
        set => EmptyContent.Text = value;
    }

    /// <summary>
    /// An empty page shows the empty and error placeholders instead of the content.
    /// </summary>
    public bool Empty
    {
        get => _empty;
        set => SetProperty(ref _empty, value);
    }

    /// <summary>
    /// Entries inside the form; each entry registers itself here while it belongs to the page.
    /// </summary>
    internal ObservableCollection<Entry> Entries { get; } = new();

    /// <summary>
    /// True when the last validation found an invalid entry.
    /// </summary>
    public bool Invalid
    {
        get => _invalid;
        private set => SetProperty(ref _invalid, value);
    }

    /// <summary>
    /// Breadth-first search over all descendants of the page, excluding the page itself.
    /// </summary>
    internal IEnumerable<T> FindChildren<T>()
    {
        var result = new List<T>();
        var elements = new Queue<Element>(Children);
        while (elements.Count > 0)
        {
            var element = elements.Dequeue();
            if (element is T found)
            {
                result.Add(found);
            }

            foreach (var child in element.Children)
            {
                elements.Enqueue(child);
            }
        }
        return result;
    }

    /// <summary>
    /// Validates every entry of the form and sets Invalid when any of them is invalid.
    /// </summary>
    internal void ValidateEntries(InvalidVisualState invalidVisualState)
    {
        bool invalid = false;
        foreach (var entry in Entries.ToList())
        {
            entry.Validate(invalidVisualState);
            if (!entry.ValidationState.IsValid)
            {
                invalid = true;
            }
        }
        Invalid = invalid;
    }
}
