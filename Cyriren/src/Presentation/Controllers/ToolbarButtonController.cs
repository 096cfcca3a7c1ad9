/*
 * Connects a toolbar button's Hit event to two optional behaviours: running its async
 * ActionDelegate under the button's activity indicator, and showing a page built by
 * CreatePageDelegate over the root page. Both handlers are attached at start and run on each hit.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class ToolbarButtonController : Controller<ToolbarButton>
{
    protected override void Start()
    {
        Element.Hit += DoAction;
        Element.Hit += ShowPage;
    }

    private async void DoAction(object sender, EventArgs e)
    {
        var element = Element;

        // A hit is ignored while the indicator is in progress or active, so repeated hits do not
        // restart a running action; ShowPage has no such guard.
        if (element.ActivityIndicator.InProgress || element.ActivityIndicator.Active)
        {
            return;
        }

        if (element.ActionDelegate != null)
        {
            element.ActivityIndicator.StartLoad();

            try
            {
                await element.ActionDelegate();
            }
            catch (Exception ex)
            {
                // Errors from the action are wrapped in CyrirenException. The spinner is stopped
                // in either case.
                throw new CyrirenException(ex);
            }
            finally
            {
                element.ActivityIndicator.StopLoad();
            }
        }
    }

    private void ShowPage(object sender, EventArgs e)
    {
        var element = (ToolbarButton)sender;

        if (element.CreatePageDelegate != null)
        {
            // A new page is created on each hit and shown over the root page.
            Application.Current.RootPage.Navigation.ShowPageOverRoot(element.CreatePageDelegate());
        }
    }

    protected override void Finish()
    {
        Element.Hit -= ShowPage;

        Element.Hit -= DoAction;

        base.Finish();
    }
}
