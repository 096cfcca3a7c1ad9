/*
 * Drives the panel's zoom buttons. Zoom in and zoom out move ZoomLevel to the neighbouring
 * multiple of 0.25, and the original-size button sets it to 1. In Merge and SelectInsertPages
 * behaviour the buttons stay visible but disabled.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class DocumentPanelZoomController : Controller<DocumentPanel>
{
    protected override void Start()
    {
        Element.ZoomInButton.Hit += OnZoomInClick;
        Element.ZoomOutButton.Hit += OnZoomOutClick;
        Element.ZoomToOriginalSize.Hit += OnZoomToOriginalClick;

        Track(() => Element.Behaviour, UpdateButtonsState);

        UpdateButtonsState();
    }

    private void UpdateButtonsState()
    {

        if (Element.Behaviour == DocumentPanelBehaviour.Merge || Element.Behaviour == DocumentPanelBehaviour.SelectInsertPages)
        {
            Element.ZoomInButton.ShowButDisable("merge");
            Element.ZoomToOriginalSize.ShowButDisable("merge");
            Element.ZoomOutButton.ShowButDisable("merge");
        }
        else
        {
            Element.ZoomInButton.ShowAndEnable("merge");
            Element.ZoomToOriginalSize.ShowAndEnable("merge");
            Element.ZoomOutButton.ShowAndEnable("merge");
        }
    }
    private void OnZoomInClick(object sender, EventArgs e)
    {
        // Snaps to the nearest quarter first: 0.6 / 0.25 = 2.4 rounds to 2, so zooming in gives
        // 0.75. At 2 it gives 2.25, which DocumentPanelController clamps to 2.
        var step = Math.Round(Element.ZoomLevel / 0.25);

        Element.ZoomLevel = (step + 1) * 0.25;
    }

    private void OnZoomOutClick(object sender, EventArgs e)
    {
        var step = Math.Round(Element.ZoomLevel / 0.25);

        // Zooming out from 0.25 gives 0, which the panel clamps up to 0.1.
        Element.ZoomLevel = (step - 1) * 0.25;
    }

    private void OnZoomToOriginalClick(object sender, EventArgs e)
    {
        Element.ZoomLevel = 1;
    }
}
