/*
 * Shows or hides parts of a form page according to its Empty flag and, for edit and view form
 * pages only, its busy indicator. When the page is empty, the empty-content placeholder is shown
 * and the stickers and action panels are hidden. While busy, all of them are hidden. Each rule
 * passes its own label string.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class FormPageBusyController : Controller<FormPage>
{
    protected override void Start()
    {
        Track(() => Element.Empty, UpdateEmptyVisibility);

        UpdateEmptyVisibility();

        // Other form page types skip busy tracking and react only to Empty.
        if (!(Element is EditFormPage) && !(Element is ViewFormPage))
        {
            return;
        }

        Track(() => Element.BusyIndicator.InProgress, UpdateContentVisibility);

        UpdateContentVisibility();
    }

    private void UpdateContentVisibility()
    {
        if (Element.BusyIndicator.InProgress)
        {
            Element.EmptyContent.Hide("Busy");

            foreach (var item in Element.Stickers)
            {
                item.Hide("Busy");
            }

            // The header and footer panels can be null, hence the conditional calls.
            Element.HeaderActionPanel?.Hide("Busy");
            Element.FooterActionPanel?.Hide("Busy");
        }

        if (!Element.BusyIndicator.InProgress)
        {
            Element.EmptyContent.ShowAndEnable("Busy");

            foreach (var item in Element.Stickers)
            {
                item.ShowAndEnable("Busy");
            }

            Element.HeaderActionPanel?.ShowAndEnable("Busy");
            Element.FooterActionPanel?.ShowAndEnable("Busy");
        }
    }

    private void UpdateEmptyVisibility()
    {
        // Stickers and action panels are shown exactly when the placeholder is hidden.
        Element.EmptyContent.ShowIfTrueOrHide(Element.Empty, "EmptyContent");

        foreach (var item in Element.Stickers)
        {
            item.ShowIfTrueOrHide(!Element.Empty, "EmptyContent");
        }

        Element.HeaderActionPanel?.ShowIfTrueOrHide(!Element.Empty, "EmptyContent");
        Element.FooterActionPanel?.ShowIfTrueOrHide(!Element.Empty, "EmptyContent");
    }
}
