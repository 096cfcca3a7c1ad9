using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Иконка состояния: значок с цветом состояния и подсказкой.
/// </summary>
public class StatusIcon : Control, IHint
{
    public StatusIcon() : this(IconType.None)
    {
    }

    public StatusIcon(IconType type, StatusIconColor color = StatusIconColor.Default)
    {
        _type = type;
        _color = color;
    }

    private IconType _type;

    /// <summary>
    /// Значок; None draws nothing visible.
    /// </summary>
    public IconType Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    private StatusIconColor _color;

    public StatusIconColor Color
    {
        get => _color;
        set => SetProperty(ref _color, value);
    }

    private string _hint;

    public string Hint
    {
        get => _hint;
        set => SetProperty(ref _hint, value);
    }
}
