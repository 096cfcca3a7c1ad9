using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes the audio player state.
/// </summary>
internal class AudioPlayerState : BaseViewState<AudioPlayerState>
{
    /// <summary>
    /// The defaults subscribe to playback, progress, metadata and error events; this array is
    /// shared by all instances until ExpectedEventTypes is replaced.
    /// </summary>
    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.Play,
        ViewStateEventType.Pause,
        ViewStateEventType.Ended,
        ViewStateEventType.TimeUpdate,
        ViewStateEventType.LoadedMetadata,
        ViewStateEventType.Error
    ];
    
    /// <inheritdoc/>
    public override ViewStateComponent Component => ViewStateComponent.AudioPlayer;

    /// <summary>
    /// Gets audio source.
    /// </summary>
    [JsonPropertyName("src")]
    [JsonRequired]
    public required string Src { get; init; }

    /// <summary>
    /// Gets a value indicating whether player has displayed standard controls.
    /// </summary>
    [JsonPropertyName("controls")]
    public bool Controls { get; init; } = true;
    
    /// <summary>
    /// Gets a value indicating whether audio should automatically start playing as soon as the media can play.
    /// </summary>
    [JsonPropertyName("autoplay")]
    public bool Autoplay { get; init; }

    /// <summary>
    /// Gets a value indicating whether audio automatically seek back to the start after reaching the end.
    /// </summary>
    [JsonPropertyName("loop")]
    public bool Loop { get; init; }
    
    /// <summary>
    /// Gets a value indicating whether audio plays without sound.
    /// </summary>
    [JsonPropertyName("muted")]
    public bool Muted { get; init; }
    
    /// <summary>
    /// Gets a value indicating how audio should preload.
    /// </summary> 
    [JsonPropertyName("preload")]
    public MediaPlayerPreload Preload { get; init; }

    /// <summary>
    /// Gets expected event types.
    /// </summary>
    [JsonRequired]
    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

    /// <inheritdoc/>
    protected override bool Equals(AudioPlayerState other)
    {
        // ExpectedEventTypes is not compared, so two players differing only in subscribed events
        // are equal.
        return string.Equals(Src, other.Src, StringComparison.Ordinal) &&
               Controls.Equals(other.Controls) &&
               Autoplay.Equals(other.Autoplay) &&
               Loop.Equals(other.Loop) &&
               Muted.Equals(other.Muted) &&
               Preload.Equals(other.Preload) &&
               base.Equals(other);
    }
}
