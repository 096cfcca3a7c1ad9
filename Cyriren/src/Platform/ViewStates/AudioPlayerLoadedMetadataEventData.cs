namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.LoadedMetadata"/> event data.
/// </summary>
internal class AudioPlayerLoadedMetadataEventData
{
    /// <summary>
    /// Gets duration in seconds.
    /// </summary>
    public double? Duration { get; set; }
}
