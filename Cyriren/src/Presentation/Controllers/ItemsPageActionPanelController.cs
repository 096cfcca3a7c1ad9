/*
 * Shows the search button while the search panel or the flex filter panel is enabled and hides it
 * when both are disabled. This is checked again whenever either Enabled flag changes.
 */
namespace Cyriren.Presentation.Controllers
{
	/// <summary>
	/// Updates the action panel button visibility.
	/// </summary>
	class ItemsPageActionPanelController : Controller<Cyriren.Presentation.Elements.ItemsPage>
	{
		protected override void Start()
		{
			Track(() => Element.SearchPanel.Enabled, UpdateButtons);
			Track(() => Element.FlexFilterPanel.Enabled, UpdateButtons);
			UpdateButtons();
		}

		void UpdateButtons()
		{
			Element.SearchButton.ShowIfTrueOrHide(Element.SearchPanel.Enabled || Element.FlexFilterPanel.Enabled, "search enabling");
		}
	}
}
