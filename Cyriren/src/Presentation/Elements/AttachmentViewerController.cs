/*
 * Mirrors an AttachmentViewer's Attachment property into its inherited Attachments list and back,
 * using the same Id checks as the editor's controller so a change reported back to its source ends
 * there.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

internal class AttachmentViewerController : Controller<AttachmentViewer>
{
    private AttachmentsViewerBase BaseElement => Element;

    protected override void Start()
    {
        InvokeAndTrack(() => Element.Attachment, UpdateAttachments);
        Track(() => Element.Attachments, UpdateFileAttachment);
    }

    private void UpdateAttachments()
    {
        // A null Attachment empties the list, but skips the write when the list is already empty
        // so no needless change is raised.
        if (Element.Attachment == null)
        {
            if (BaseElement.Attachments.Count == 0)
                return;

            BaseElement.Attachments = [];
            return;
        }

        var elementAttachment = Element.Attachment;
        if (BaseElement.Attachments.Count == 1 && BaseElement.Attachments[0].Id == elementAttachment.Id)
            return;

        BaseElement.Attachments = [elementAttachment];
    }

    private void UpdateFileAttachment()
    {
        if (BaseElement.Attachments.Count == 0)
        {
            Element.Attachment = null;
            return;
        }

        var baseAttachment = BaseElement.Attachments[0];
        if (baseAttachment.Id == Element.Attachment?.Id)
            return;

        Element.Attachment = baseAttachment;
    }
}
