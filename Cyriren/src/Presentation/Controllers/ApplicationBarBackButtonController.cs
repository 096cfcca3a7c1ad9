/*
 * Shows the application bar's back button only while the toolbars panel has a toolbar root page,
 * and re-checks whenever that page changes. A hit on the button closes the root page, but only
 * when it is a navigation page.
 */
using Cyriren.Presentation.Elements;
using System;

namespace Cyriren.Presentation.Controllers
{
    class ApplicationBarBackButtonController : Controller<ApplicationBar>
    {
        protected override void Start()
        {
            UpdateBackButtonVisibility();

            Track(() => Element.ToolbarsPanel.ToolbarButtonRootPage, UpdateBackButtonVisibility);

            Element.BackButton.Hit += OnBackClicked;
        }

        private void UpdateBackButtonVisibility()
        {
            var enabled = Element.ToolbarsPanel.ToolbarButtonRootPage != null;
            Element.BackButton.HideIfTrueOrShow(!enabled);
        }

        private void OnBackClicked(object sender, EventArgs e)
        {
            var toolbarsPanel = Element.ToolbarsPanel;
            // Root pages of any other type stay open when the button is hit.
            if (toolbarsPanel.ToolbarButtonRootPage is CyrirenNavigationPage)
                toolbarsPanel.CloseToolbarRootPage();
        }
    }
}
