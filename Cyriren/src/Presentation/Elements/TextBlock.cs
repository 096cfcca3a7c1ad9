using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Блок текста с подписью: подпись над сеткой содержимого.
/// </summary>
public class TextBlock : ContainerWithLayout, ICaption
{
    private string _caption;

    public TextBlock() : this(null)
    {
    }

    public TextBlock(string caption)
    {
        _caption = caption;
    }

    public string Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }
}
