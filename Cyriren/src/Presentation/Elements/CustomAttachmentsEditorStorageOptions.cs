/*
 * Settings object filled by the callback passed to AttachmentsEditorBase.UseCustomStorage. Its
 * internal constructor keeps creation inside the library, and it is hidden from editor completion.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public class CustomAttachmentsEditorStorageOptions
{
    internal CustomAttachmentsEditorStorageOptions()
    {
    }

    public string? UploadUrl { get; set; }
    public string? DeleteUrl { get; set; }
    public Func<Attachment, string?>? BuildDownloadUrlDelegate { get; set; }
    public Func<Attachment, string?>? BuildViewUrlDelegate { get; set; }
}
