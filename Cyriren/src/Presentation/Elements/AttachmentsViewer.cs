namespace Cyriren.Presentation.Elements;

/// <summary>
/// Read-only list of attachments; the storage is chosen by the caller.
/// </summary>
public class AttachmentsViewer : AttachmentsViewerBase
{
    public AttachmentsViewer(string? caption) : base(caption)
    {
    }

    public AttachmentsViewer() : this(null)
    {
    }

    /// <summary>
    /// Public access to the base list; any read-only list can be set, null reads back as empty.
    /// </summary>
    public new IReadOnlyList<Attachment> Attachments
    {
        get => base.Attachments;
        set => base.Attachments = value;
    }
}
