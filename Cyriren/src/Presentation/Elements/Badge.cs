using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Бедж - небольшая плашка со смысловым цветом, например, <see cref="BadgeColor.Success"/> для таблетки зелёного цвета или <see cref="BadgeColor.Danger"/> для красной
/// </summary>
public class Badge : Control, IText, IHint
{
    public Badge() { }

    /// <summary>
    /// Sets text and colour together; style and size keep their default enum values.
    /// </summary>
    public Badge(string text, BadgeColor color)
    {
        Text = text;
        Color = color;
    }

    private string _text;

    /// <summary>
    /// Содержит текст метки
    /// </summary>
    public string Text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    private string _hint;

    /// <summary>
    /// Содержит текст подсказки
    /// </summary>
    public string Hint
    {
        get => _hint;
        set => SetProperty(ref _hint, value);
    }

    private BadgeColor _color;

    /// <summary>
    /// The semantic colour, for example Success for a green pill and Danger for a red one.
    /// </summary>
    public BadgeColor Color
    {
        get => _color;
        set => SetProperty(ref _color, value);
    }

    private BadgeStyle _style;

    public BadgeStyle Style 
    {
        get => _style;
        set => SetProperty(ref _style, value);
    }

    private BadgeSize _size;

    public BadgeSize Size
    {
        get => _size;
        set => SetProperty(ref _size, value);
    }
}
