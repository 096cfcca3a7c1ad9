namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Payload for a click on a single attached file.
/// </summary>
internal class FileClickEventData
{
    public FileAttachment File { get; set; }
}
