/*
 * An actions panel tied to a content page that exposes the base error-message delegate publicly by
 * forwarding to it.
 */
namespace Cyriren.Presentation.Elements;

public sealed class FooterActionsPanel: ActionsPanel {
    
    internal FooterActionsPanel(ContentPage page) : base(page) {
    }

    public new Func<ButtonActionErrorArgs, string> GetActionErrorMessageDelegate {
        get {
            return base.GetActionErrorMessageDelegate;
        }
        set {
            base.GetActionErrorMessageDelegate = value;
        }
    }
}
