/*
 * Toolbar button with text, a page factory and an async action, each raising a change event only
 * when a different value is set; it also carries an internal activity indicator. Nothing in this
 * class calls the page factory or the action.
 */
namespace Cyriren.Presentation.Elements;

public sealed class ToolbarButton : ToolbarButtonBase
{
    private string _text;
    private Func<Page> _createPageDelegate;
    private Func<Task> _actionDelegate;

    internal ActivityIndicator ActivityIndicator { get; } = new ActivityIndicator();

    public ToolbarButton(PanelIconType iconType) : base(iconType)
    {
    }

    /// <summary>
    /// Without an icon argument, Icon keeps its default value.
    /// </summary>
    public ToolbarButton()
    {
    }

    public string Text
    {
        get => _text;
        set
        {
            if (_text == value)
                return;

            _text = value;
            FirePropertyChanged(nameof(Text));
        }
    }

    public Func<Page> CreatePageDelegate
    {
        get => _createPageDelegate;
        set
        {
            if (_createPageDelegate == value)
                return;

            _createPageDelegate = value;
            FirePropertyChanged(nameof(CreatePageDelegate));
        }
    }

    public Func<Task> ActionDelegate
    {
        get => _actionDelegate;
        set
        {
            if (_actionDelegate == value)
                return;

            _actionDelegate = value;
            FirePropertyChanged(nameof(ActionDelegate));
        }
    }
}
