/*
 * Shows the search button while the search panel or the flex filter panel is enabled, hiding it
 * under the "search enabling" key otherwise, recomputed when either changes.
 */
namespace Cyriren.Presentation.Controllers
{
    using Cyriren.Presentation.Elements;

    class ListActionPanelController : ElementController<ListPage>
    {
        protected override void Bind()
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
