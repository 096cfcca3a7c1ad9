/*
 * Recording-stop event data with the session id, a size and the MIME type.
 */
namespace Cyriren.Platform.ViewStates;

internal class RecordingStoppedEventData : SessionEventData
{
    public int Size { get; init; }
    
    public string MimeType { get; init; }
}
