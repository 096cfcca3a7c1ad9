/*
 * Switches the header between its normal actions and an action form whenever ActionFormPanel
 * changes. A set form hides ActionsPanel, keeps ListExtraPanel visible but disabled, and opens the
 * form, and with no form both panels come back. Either panel may be null.
 */
namespace Cyriren.Presentation.Controllers
{
	class PageHeaderPanelController : Controller<Cyriren.Presentation.Elements.PageHeaderPanel>
	{
		protected override void Start()
		{
			Track(() => Element.ActionFormPanel, UpdateFormActionsPanelVisibility);
			UpdateFormActionsPanelVisibility();
		}

		void UpdateFormActionsPanelVisibility()
		{
			if (Element.ActionsPanel != null)
			{
				Element.ActionsPanel.ShowIfTrueOrHide(Element.ActionFormPanel == null, "ActionForm");
			}
			if (Element.ListExtraPanel != null)
			{
				if (Element.ActionFormPanel == null)
				{
					Element.ListExtraPanel.ShowAndEnable("ActionForm");
				}
				else
				{
					Element.ListExtraPanel.ShowButDisable("ActionForm");
				}
			}

			if (Element.ActionFormPanel != null)
			{
				Element.ActionFormPanel.Form.Open();
			}
		}
	}
}
