/*
 * Loaded-metadata event data for video, adding width and height to the inherited audio player
 * fields.
 */
namespace Cyriren.Platform.ViewStates;

internal class VideoPlayerLoadedMetadataEventData : AudioPlayerLoadedMetadataEventData
{
    public int VideoWidth { get; set; }
    
    public int VideoHeight { get; set; }
}
