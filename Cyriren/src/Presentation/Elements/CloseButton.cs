namespace Cyriren.Presentation.Elements;

/// <summary>
/// The cross button that closes a panel.
/// </summary>
public class CloseButton : Button
{
    public CloseButton() : base(IconType.Cross)
    {
    }
}
