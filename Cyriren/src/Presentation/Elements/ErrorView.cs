/*
 * A control for an error message that starts hidden and, whenever Text changes, hides itself for
 * null or empty text and shows otherwise; a null constructor argument falls back to a default
 * message.
 */
using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

internal class ErrorView: Control, IText {
    
    private string _text;

    public ErrorView(string text = null) {
        _text = text ?? "Ошибка";
        Hidden = true;
        PropertyChanged += TextPropertyChanged;
    }

    private void TextPropertyChanged(object sender, PropertyChangedEventArgs e) {
        if (e.PropertyName == nameof(Text)) {
            this.HideIfTrueOrShow(Text.IsNullOrEmpty(), "empty text");
        }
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
