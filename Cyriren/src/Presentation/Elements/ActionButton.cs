/*
 * Button variant that carries a page reference and a factory for an action form; setting the
 * factory raises a change only when a different delegate is assigned.
 */
namespace Cyriren.Presentation.Elements;

public class ActionButton : Button
{
    private Func<ActionForm> _createActionFormDelegate;

    public ActionButton()
    {
    }

    public ActionButton(string text, ButtonStyle style = ButtonStyle.Grey) : base(text, style)
    {
    }

    public ActionButton(IconType icon, ButtonStyle style = ButtonStyle.Grey) : base(icon, style)
    {
    }

    /// <summary>
    /// Only code in this assembly can set the page.
    /// </summary>
    public ContentPage Page { get; internal set; }

    public Func<ActionForm> CreateActionFormDelegate
    {
        get => _createActionFormDelegate;
        set
        {
            if (_createActionFormDelegate == value)
                return;

            _createActionFormDelegate = value;
            FirePropertyChanged(nameof(CreateActionFormDelegate));
        }
    }
}
