/*
 * Serves as the base for bar buttons backed by an item list: it owns an ItemsView parented to the
 * button and leaves formatting, selection checks and membership tests to derived classes.
 * SelectedModel is the core: a new value is kept only if it passes both CanSelectValue and
 * IsContainsItem, otherwise the stored selection becomes null. Whenever the stored selection
 * changes, Text is rewritten from FormatValue before the change notification.
 */
namespace Cyriren.Presentation.Elements
{
    public abstract class ApplicationBarComboButton : BaseApplicationBarButton
    {
        private bool _isPopupOpened;
        private object _selectedModel;
        private IndicatorLevel _indicatorLevel;

        internal ItemsView ItemsView { get; } = new ItemsView();

        internal override bool IsContainer => true;

        internal abstract ModernDataSource DataSource { get; }

        public ApplicationBarComboButton(PanelIconType iconType)
        {
            Icon = iconType;
            ItemsView.Parent = this;
        }

        public ApplicationBarComboButton(string text, PanelIconType iconType = PanelIconType.None) : this(iconType)
        {
            Text = text;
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
                var oldValue = _selectedModel;
                // Example: a value that passes CanSelectValue but fails IsContainsItem is stored
                // as null, and if the old selection was already null the setter returns without
                // notifying.
                _selectedModel = value is not null && CanSelectValue(value, out _) && IsContainsItem(value) ? value : null;
                
                // Comparison is by reference on object, so two separate boxes of the same value
                // type count as a change.
                if (_selectedModel == oldValue)
                    return;

                Text = FormatValue(SelectedModel);
                FirePropertyChanged(nameof(SelectedModel));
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

        internal abstract string FormatValue(object value);

        internal abstract bool CanSelectValue(object value, out string message);

        internal abstract bool IsContainsItem(object item);
    }
}
