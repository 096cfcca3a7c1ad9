/*
 * Hides a ShowActionFormButton while it lacks text, short text and icon, rechecking on each
 * change, and by default opens the form its factory returns in the page header.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

class ShowActionFormButtonController : Controller<ShowActionFormButton>
{
	protected override void Start()
	{
		Track(() => Element.Text, UpdateVisibility);
		Track(() => Element.ShortText, UpdateVisibility);
		Track(() => Element.Icon, UpdateVisibility);
		// Applies the current state right away as well.
		UpdateVisibility();

		// An action already set by a caller is kept.
		if (Element.ActionDelegate == null)
		{
			Element.ActionDelegate = DoAction;
		}
	}
	
	private void UpdateVisibility()
	{
		// Hidden only when all three are absent.
		if (Element.Text == null && Element.ShortText == null && Element.Icon == Elements.IconType.None)
		{
			Element.Hide("Empty");
		}
		else
		{
			Element.ShowAndEnable("Empty");
		}
	}

	private void DoAction()
	{
		if (Element.CreateActionFormDelegate != null)
		{
			ActionForm? actionForm = Element.CreateActionFormDelegate();
			// A factory returning null leaves the header unchanged.
			if (actionForm == null)
				return;

			actionForm.ParentPage = Element.Page;
			Element.Page.PageHeader.ActionFormPanel = new(actionForm);
		}
	}
}
