/*
 * Optional audio capture settings for the screen recorder; every member is nullable, so each can
 * be left unspecified.
 */
namespace Cyriren.Platform.ViewStates;

internal class ScreenRecorderAudioSettings
{
    public int? SampleRate { get; init; }

    public int? ChannelCount { get; init; }

    public bool? EchoCancellation { get; init; }

    public bool? NoiseSuppression { get; init; }

    public int? Latency { get; init; }
}
