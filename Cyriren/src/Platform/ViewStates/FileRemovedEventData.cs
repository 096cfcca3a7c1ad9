namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Payload naming the removed file and the list that remains.
/// </summary>
internal class FileRemovedEventData
{
    public FileAttachment Removed { get; set; }
    public List<FileAttachment> Files { get; set; }
}
