namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Payload sent once every pending file has uploaded.
/// </summary>
internal class AllFilesUploadedEventData
{
    public List<FileAttachment> Files { get; set; }
}
