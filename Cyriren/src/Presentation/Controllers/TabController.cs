/*
 * Refreshes a tab's panel content at start and whenever its CreateContentDelegate changes, but
 * only for the tab its TabsPanel has selected.
 */
namespace Cyriren.Presentation.Controllers
{
    using Cyriren.Presentation.Elements;

    internal sealed class TabController : Controller<Tab>
    {
        protected override void Start()
        {
            Track(() => Element.CreateContentDelegate, UpdateContent);
            UpdateContent();
        }

        private void UpdateContent()
        {
            // A tab whose parent isn't a TabsPanel gets null here and is skipped.
            TabsPanel tabsPanel = Element.Parent as TabsPanel;

            if (tabsPanel != null && tabsPanel.SelectedTab == Element)
            {
                tabsPanel.Content = Element.CreateContent(tabsPanel.CacheTabContent);
            }
        }
    }
}
