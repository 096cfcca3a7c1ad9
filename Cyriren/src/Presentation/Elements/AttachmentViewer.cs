/*
 * Read-only viewer for a single attachment that reads files through the online storage provider on
 * route "files" and holds the one item in Attachment, which AttachmentViewerController mirrors
 * into the inherited list.
 */
namespace Cyriren.Presentation.Elements;

internal class AttachmentViewer : AttachmentsViewerBase
{
    private Attachment? _attachment;

    public AttachmentViewer(string? caption) : base(caption)
    {
        UseOnlineStorage("files");
    }

    public Attachment? Attachment
    {
        get => _attachment;
        set
        {
            if (Equals(_attachment, value))
                return;

            _attachment = value;
            FirePropertyChanged();
        }
    }
}
