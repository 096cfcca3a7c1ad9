/*
 * A control that shows a text message and hides itself whenever Text becomes null or empty,
 * showing again otherwise, by listening to its own PropertyChanged event.
 */
using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

internal class EmptyView: Control, IText {
    
    private string _text = "Пусто";
    
    public EmptyView() {
        PropertyChanged += TextPropertyChanged;
    }

    /// <summary>
    /// The field initializer does not go through SetProperty, so visibility is adjusted only after
    /// a later Text assignment.
    /// </summary>
    private void TextPropertyChanged(object sender, PropertyChangedEventArgs e) {
        if (e.PropertyName == nameof(Text)) {
            this.HideIfTrueOrShow(Text.IsNullOrEmpty(), "empty text");
        }
    }

    public EmptyView(string text): this() {
        Text = text;
    }

    public string Text {
        get {
            return _text;
        }
        set {
            SetProperty(ref _text, value);
        }
    }
}
