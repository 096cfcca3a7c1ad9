using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using AudioRecorderState = Cyriren.Platform.ViewStates.AudioRecorderState;

namespace Cyriren.Platform.Components;

/// <summary>
/// Turns an audio recorder into its view state: the microphone constraints come from the audio
/// part of the recorder's format; the upload url is empty until the recorder has a storage.
/// </summary>
internal class AudioRecorderComponent : BaseElementComponent<AudioRecorder>
{
    public AudioRecorderComponent(AudioRecorder audioRecorder) : base(audioRecorder)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new AudioRecorderState
        {
            Id = Id,
            UploadUrl = Element.UploadAddress?.UploadUrl ?? string.Empty,
            AudioConstraints = VideoRecorderComponent.BuildAudioConstraints(Element.Format.Audio)
        };
    }
}
