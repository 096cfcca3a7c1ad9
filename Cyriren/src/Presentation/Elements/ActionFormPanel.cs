namespace Cyriren.Presentation.Elements;

/// <summary>
/// Holds the action form shown in a page header.
/// </summary>
internal sealed class ActionFormPanel : Container
{
    public ActionFormPanel(ActionForm form)
    {
        Form = form;
        Form.Parent = this;
    }

    public ActionForm Form { get; }
}
