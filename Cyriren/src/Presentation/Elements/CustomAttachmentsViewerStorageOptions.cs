using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Hidden from IntelliSense; callers only see it inside UseCustomStorage. A viewer neither uploads
/// nor deletes, so only the link builders are here.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public class CustomAttachmentsViewerStorageOptions
{
    internal CustomAttachmentsViewerStorageOptions()
    {
    }

    /// <summary>
    /// The delegates build addresses per attachment and may return null.
    /// </summary>
    public Func<Attachment, string?>? BuildDownloadUrlDelegate { get; set; }
    public Func<Attachment, string?>? BuildViewUrlDelegate { get; set; }
}
