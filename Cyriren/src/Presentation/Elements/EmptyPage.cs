/*
 * A form page flagged as Empty whose Text forwards to the inherited EmptyContentText; blank title
 * or text arguments fall back to fixed default strings.
 */
namespace Cyriren.Presentation.Elements;

public sealed class EmptyPage: FormPage {
    
    public EmptyPage() {
        Title = "Без заголовка";
        Empty = true;
    }

    /// <param name="text">Пусто</param>
    public EmptyPage(string title, string text) {
        Empty = true;
        Title = string.IsNullOrWhiteSpace(title) ? "Без заголовка" : title;
        Text = string.IsNullOrWhiteSpace(text) ? "Пусто" : text;
    }

    public string Text {
        get {
            return EmptyContentText;
        }
        set {
            EmptyContentText = value;
        }
    }
}
