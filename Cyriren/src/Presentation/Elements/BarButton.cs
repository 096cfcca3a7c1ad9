/*
 * Defines bar button elements built on one base class. The base holds category, icon, text, hint
 * and hidden state, each raising change notifications through SetProperty. The plain button adds
 * page, action and async-action delegates, plus a busy flag read from its own activity indicator.
 * The abstract combo button owns an items view and a selected model checked by subclass rules;
 * every change to that model rewrites Text from the formatted selection.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements {
    public class BarButton : BarButtonBase, IText {
        internal ActivityIndicator ActivityIndicator { get; } = new ActivityIndicator();

        public BarButton(PanelIconType iconType) {
            Icon = iconType;
            // Busy is computed and has no setter, so the indicator's Active changes are relayed
            // here as Busy notifications.
            ActivityIndicator.PropertyChanged += OnActivityIndicatorActivePropertyChanged;
        }

        public BarButton(string text, PanelIconType iconType = PanelIconType.None)
            : this(iconType) {
            Text = text;
        }

        void OnActivityIndicatorActivePropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == nameof(ActivityIndicator.Active)) {
                FirePropertyChanged(nameof(Busy));
            }
        }

        public bool Busy => ActivityIndicator.Active;
        internal Action Navigate { get; set; }
        internal bool Selected { get => _selected; set => SetProperty(ref _selected, value); }
        public Func<Page> CreatePageDelegate { get => _createPageDelegate; set => SetProperty(ref _createPageDelegate, value); }
        public Action ActionDelegate { get => _actionDelegate; set => SetProperty(ref _actionDelegate, value); }
        public Func<Task> AsyncActionDelegate { get => _asyncActionDelegate; set => SetProperty(ref _asyncActionDelegate, value); }

        bool _selected;
        Func<Page> _createPageDelegate;
        Action _actionDelegate;
        Func<Task> _asyncActionDelegate;
    }

    public abstract class BarButtonBase : Interactive, IText, IHidden, IHint {
        internal BarButtonBase() {
            // Every bar button starts in the "default" category until one is assigned.
            _category = "default";
        }

        public string Category { get => _category; set => SetProperty(ref _category, value); }
        public PanelIconType Icon { get => _icon; set => SetProperty(ref _icon, value); }
        public string Text { get => _text; set => SetProperty(ref _text, value); }
        public string Hint { get => _hint; set => SetProperty(ref _hint, value); }
        public new bool Hidden { get => base.Hidden; set => base.Hidden = value; }

        string _category;
        PanelIconType _icon;
        string _text;
        string _hint;
    }

    public abstract class BarComboButton : BarButtonBase {
        internal ItemsView ItemsView { get; } = new ItemsView();

        public BarComboButton(PanelIconType iconType) {
            Icon = iconType;
            // Parenting the items view to the combo lets code walking up from the items view reach
            // this button.
            ItemsView.Parent = this;
        }

        public BarComboButton(string text, PanelIconType iconType = PanelIconType.None)
            : this(iconType) {
            Text = text;
        }

        internal override bool IsContainer => true;

        internal abstract ModernDataSource DataSource { get; }

        internal bool IsPopupOpened {
            get => _isPopupOpened;
            set {
                // Notifies only on a real change, and IndicatorLevel below follows the same rule.
                if (_isPopupOpened == value) {
                    return;
                }
                _isPopupOpened = value;
                FirePropertyChanged(nameof(IsPopupOpened));
            }
        }
        public object SelectedModel {
            get => _selectedModel;
            set {
                var oldValue = _selectedModel;
                // A null, rejected or absent value all store null, and the message from
                // CanSelectValue is discarded.
                if (value != null && CanSelectValue(value, out string message) && IsContainsItem(value)) {
                    _selectedModel = value;
                }
                else {
                    _selectedModel = null;
                }
                // This compares references, since both are object. For example, setting a rejected
                // value while the selection is already null changes nothing and raises no event.
                if (_selectedModel == oldValue) {
                    return;
                }
                // Text is formatted from the stored model, so a rejected value yields
                // FormatValue(null), not the text of the rejected value.
                Text = FormatValue(SelectedModel);
                FirePropertyChanged(nameof(SelectedModel));
            }
        }
        public IndicatorLevel IndicatorLevel {
            get => _indicatorLevel;
            set {
                if (_indicatorLevel == value) {
                    return;
                }
                _indicatorLevel = value;
                FirePropertyChanged(nameof(IndicatorLevel));
            }
        }

        internal abstract string FormatValue(object value);
        internal abstract bool CanSelectValue(object value, out string message);
        internal abstract bool IsContainsItem(object item);

        bool _isPopupOpened;
        object _selectedModel;
        IndicatorLevel _indicatorLevel;
    }
}
