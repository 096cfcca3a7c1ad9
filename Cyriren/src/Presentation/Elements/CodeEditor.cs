namespace Cyriren.Presentation.Elements;

/// <summary>
/// Редактор программного кода.
/// </summary>
public class CodeEditor : Control {
    private string _value;
    private CodeLanguage _language;

    public CodeEditor(string value = null) {
        _value = value;
    }

    /// <summary>
    /// Текст кода.
    /// </summary>
    public string Value {
        get => _value;
        set => SetProperty(ref _value, value);
    }

    /// <summary>
    /// Язык кода.
    /// </summary>
    public CodeLanguage Language {
        get => _language;
        set => SetProperty(ref _language, value);
    }
}
