namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Payload naming the file whose upload failed, with the storage's answer when there was one.
/// </summary>
internal class FileUploadFailedEventData
{
    public FileAttachment File { get; set; }
    public FileUploadFailedResponseData? Response { get; set; }
}
