/*
 * Base for toolbar buttons that show a popup list of models and keep one selected model together
 * with its formatted text. Subclasses supply the data source, the formatting and the two checks
 * that every selection passes through, so SelectedModel never holds a value that is rejected or
 * missing from the items at the moment it is set.
 */
namespace Cyriren.Presentation.Elements;

public abstract class ToolbarComboButton : ToolbarButtonBase
{
    private bool _isPopupOpened;
    private object _selectedModel;
    private string _text;
    private IndicatorLevel _indicatorLevel;

    internal ItemsView ItemsView { get; } = new();
    
    internal abstract ModernDataSource DataSource { get; }

    internal abstract string FormatValue(object value);

    internal abstract bool CanSelectValue(object value, out string message);

    internal abstract bool IsContainsItem(object item);

    public ToolbarComboButton(PanelIconType iconType) : base(iconType)
    {
    }

    public ToolbarComboButton()
    {
        // Parents the ItemsView to the button.
        ItemsView.Parent = this;
    }

    internal bool IsPopupOpened
    {
        get => _isPopupOpened;
        set
        {
            if (_isPopupOpened == value)
                return;

            _isPopupOpened = value;
            FirePropertyChanged(nameof(IsPopupOpened));
        }
    }

    public object SelectedModel
    {
        get => _selectedModel;
        set
        {
            var old = _selectedModel;
            // A null, rejected or unlisted value becomes null, and the rejection message is
            // discarded. For example, selecting an unlisted value while nothing is selected leaves
            // the field null, so no event fires and Text is left as it was.
            if (value == null || !CanSelectValue(value, out _) || !IsContainsItem(value))
                _selectedModel = null;
            else
                _selectedModel = value;

            if (_selectedModel == old)
                return;
            
            Text = FormatValue(SelectedModel);
            FirePropertyChanged(nameof(SelectedModel));
        }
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

    public IndicatorLevel IndicatorLevel
    {
        get => _indicatorLevel;
        set
        {
            if (_indicatorLevel == value)
                return;

            _indicatorLevel = value;
            FirePropertyChanged(nameof(IndicatorLevel));
        }
    }
}
