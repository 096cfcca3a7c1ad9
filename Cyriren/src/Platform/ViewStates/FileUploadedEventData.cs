namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Payload naming the new file and the resulting list.
/// </summary>
internal class FileUploadedEventData
{
    public FileAttachment Uploaded { get; set; }
    public List<FileAttachment> Files { get; set; }
}
