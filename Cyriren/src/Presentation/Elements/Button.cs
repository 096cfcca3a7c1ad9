namespace Cyriren.Presentation.Elements;

/// <summary>
/// A push button with text or an icon.
/// </summary>
public class Button : ButtonBase
{
    public Button()
    {
    }

    public Button(IconType icon) : base(icon)
    {
    }

    public Button(string text) : base(text)
    {
    }

    public Button(IconType icon, ButtonStyle style) : base(icon)
    {
        Style = style;
    }

    public Button(string text, ButtonStyle style) : base(text)
    {
        Style = style;
    }
}
