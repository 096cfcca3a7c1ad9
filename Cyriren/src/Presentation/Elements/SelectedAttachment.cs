using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// An attachment hit in an attachments editor or viewer, handed to its SelectAttachmentDelegate.
/// </summary>
public sealed class SelectedAttachment
{
    private readonly IAttachmentsControl _control;

    internal SelectedAttachment(Attachment attachment, IAttachmentsControl control)
    {
        Attachment = attachment;
        _control = control;
    }

    public Attachment Attachment { get; }

    /// <summary>
    /// Marks the attachment as selected in its control and opens it in the document preview page.
    /// A null title leaves the page to show the document's own name.
    /// </summary>
    public Task ShowPreviewPage(string? title)
    {
        _control.SelectedAttachment = Attachment;

        return DocumentProcessor.Preview(x =>
        {
            x.Title = title;
            x.Document = x.LoadDocumentFromAttachment(Attachment);
        });
    }
}
