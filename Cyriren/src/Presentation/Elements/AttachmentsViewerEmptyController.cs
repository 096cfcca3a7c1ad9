/*
 * Shows the element's empty content only when its attachment collection is empty and hides it
 * otherwise, with the check registered through InvokeAndTrack on Attachments.
 */
namespace Cyriren.Presentation.Elements
{
    internal class AttachmentsViewerEmptyController : Controller<AttachmentsViewerBase>
    {
        protected override void Start()
        {
            InvokeAndTrack(() => Element.Attachments, UpdateEmptyViewVisibility);
        }

        private void UpdateEmptyViewVisibility()
        {
            Element.EmptyContent
                .HideIfTrueOrShow(Element.Attachments.Count > 0, "empty attachments");
        }
    }
}
