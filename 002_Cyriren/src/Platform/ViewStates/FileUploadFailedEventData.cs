namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Payload naming the file whose upload failed.
/// </summary>
internal class FileUploadFailedEventData
{
    public FileAttachment File { get; set; }
}
