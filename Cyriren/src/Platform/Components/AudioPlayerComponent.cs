/*
 * Turns an AudioPlayer element into an AudioPlayerState view state that carries its id, source and
 * playback flags.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
    internal class AudioPlayerComponent : BaseElementComponent<AudioPlayer>
    {
        public AudioPlayerComponent(AudioPlayer audioPlayer) : base(audioPlayer)
        {
        }
        protected override IViewState BuildViewState()
        {
            // Controls is the inverse of HiddenControls, and Src stays null when the element has
            // no AudioSource.
            return new AudioPlayerState()
            {
                Id = Id,
                Src = Element.AudioSource?.ToHtmlImageSource(),
                Controls = !Element.HiddenControls,
                Autoplay = Element.Autoplay,
                Loop = Element.LoopPlay
            };
        }
    }
}
