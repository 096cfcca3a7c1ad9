/*
 * Keeps an AttachmentEditor's Attachment property and its inherited Attachments list in step in
 * both directions. Each handler returns early when both sides already match by Id, so a change
 * echoed back to its source stops there instead of looping.
 */
namespace Cyriren.Presentation.Elements;

internal class AttachmentEditorController : Controller<AttachmentEditor>
{
    private AttachmentsEditorBase BaseElement => Element;

    protected override void Start()
    {
        InvokeAndTrack(() => Element.Attachment, UpdateAttachments);
        Track(() => Element.Attachments, UpdateAttachment);
    }

    private void UpdateAttachments()
    {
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

    private void UpdateAttachment()
    {
        if (BaseElement.Attachments.Count == 0)
        {
            Element.Attachment = null;
            return;
        }
            
        var baseAttachment = BaseElement.Attachments[0];
        if (baseAttachment.Id == Element.Attachment?.Id)
            return;

        // Only the first list item is kept. With a list [A, B], Attachment becomes A, and
        // UpdateAttachments would then cut the list to [A] because its count is not 1.
        Element.Attachment = baseAttachment;
    }
}
