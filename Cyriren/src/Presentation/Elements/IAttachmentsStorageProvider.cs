namespace Cyriren.Presentation.Elements;

/// <summary>
/// Provides storage addresses and actions for attachments.
/// </summary>
public interface IAttachmentsStorageProvider
{
    /// <summary>
    /// Upload and delete go through URLs. Download, view, print and source URL act on an
    /// Attachment.
    /// </summary>
    string UploadFileUrl { get; }

    string DeleteFileUrl { get; }

    void StartDownload(Attachment attachment);

    void View(Attachment attachment);

    void Print(Attachment attachment);

    string BuildSourceUrl(Attachment attachment);
}
