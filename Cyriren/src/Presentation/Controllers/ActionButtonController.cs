/*
 * Hides an action button while it has no text, short text or icon, and shows it again once any of
 * these is set, re-checking on every change to the three. Start also gives the button a default
 * action. That action builds an action form, ties it to the button's page and shows it in the page
 * header's action form panel.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers
{
    class ActionButtonController : Controller<ActionButton>
    {
        protected override void Start()
        {
            Track(() => Element.Text, UpdateVisibility);
            Track(() => Element.ShortText, UpdateVisibility);
            Track(() => Element.Icon, UpdateVisibility);

            UpdateVisibility();

            // A delegate assigned before Start is kept; only an unset one gets the default action.
            if (Element.ActionDelegate == null)
                Element.ActionDelegate = DoAction;
        }

        void UpdateVisibility()
        {
            if (Element.Text == null && Element.ShortText == null && Element.Icon == Elements.IconType.None)
                Element.Hide("Empty");
            else
                Element.ShowAndEnable("Empty");
        }


        private void DoAction()
        {
            if (Element.CreateActionFormDelegate != null)
            {
                var actionForm = Element.CreateActionFormDelegate();
                // A factory that returns null means there is nothing to show, so the header panel
                // is left as it was.
                if (actionForm == null) return;

                actionForm.ParentPage = Element.Page;
                Element.Page.PageHeader.ActionFormPanel = new ActionFormPanel(actionForm);
                return;
            }
        }
    }
}
