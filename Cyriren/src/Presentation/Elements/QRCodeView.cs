namespace Cyriren.Presentation.Elements;

/// <summary>
/// Показывает строку в виде QR-кода.
/// </summary>
public class QRCodeView : Control
{
    private string _value;
    private int? _size;
    private bool _border;
    private int? _borderSize;

    public QRCodeView(string value = null)
    {
        _value = value;
    }

    /// <summary>
    /// Закодированная строка.
    /// </summary>
    public string Value
    {
        get => _value;
        set => SetProperty(ref _value, value);
    }

    /// <summary>
    /// Размер кода; null leaves it to the client.
    /// </summary>
    public int? Size
    {
        get => _size;
        set => SetProperty(ref _size, value);
    }

    /// <summary>
    /// Рисовать ли рамку вокруг кода.
    /// </summary>
    public bool Border
    {
        get => _border;
        set => SetProperty(ref _border, value);
    }

    /// <summary>
    /// Толщина рамки; null leaves it to the client.
    /// </summary>
    public int? BorderSize
    {
        get => _borderSize;
        set => SetProperty(ref _borderSize, value);
    }
}
