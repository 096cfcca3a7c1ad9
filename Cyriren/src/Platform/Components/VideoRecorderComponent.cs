using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Turns a video recorder into the camera recorder state: the camera and microphone constraints
/// and the mime type come from the recorder's format.
/// </summary>
internal class VideoRecorderComponent : BaseElementComponent<VideoRecorder>
{
    /// <summary>
    /// The events the recorder controller handles.
    /// </summary>
    private static readonly ViewStateEventType[] _expectedEventTypes =
    [
        ViewStateEventType.RecordingStarted,
        ViewStateEventType.RecordingPaused,
        ViewStateEventType.RecordingResumed,
        ViewStateEventType.RecordingStopped,
        ViewStateEventType.RecordingError,
        ViewStateEventType.StreamReady,
        ViewStateEventType.StreamError,
        ViewStateEventType.VideoChunk
    ];

    public VideoRecorderComponent(VideoRecorder videoRecorder) : base(videoRecorder)
    {
    }

    protected override IViewState BuildViewState()
    {
        var format = Element.Format;

        return new VideoCameraRecorderState
        {
            Id = Id,
            MimeType = format.MimeType,
            VideoConstraints = new VideoConstraints
            {
                Width = format.Video.Width,
                Height = format.Video.Height,
                FrameRate = format.Video.FrameRate
            },
            AudioConstraints = BuildAudioConstraints(format.Audio),
            ExpectedEventTypes = _expectedEventTypes
        };
    }

    /// <summary>
    /// The microphone constraints of a format's audio part, for the video and the audio recorder.
    /// </summary>
    internal static AudioConstraints BuildAudioConstraints(AudioSettings audio) => new()
    {
        SampleRate = audio.SampleRate,
        ChannelCount = audio.Channels,
        EchoCancellation = audio.EchoCancellation,
        NoiseSuppression = audio.NoiseSuppression
    };
}
