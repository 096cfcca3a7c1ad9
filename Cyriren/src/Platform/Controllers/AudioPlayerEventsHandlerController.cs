/*
 * Copies playback events raised by the view onto the audio player element. Start subscribes to the
 * view's state events and Finish unsubscribes. Each event is routed by its type, either to a Fire
 * call or to duration updates, and Error or any type not listed changes nothing.
 */
using System;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class AudioPlayerEventsHandlerController : BindingController<View, AudioPlayer>
{
    protected override void Start()
    {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish()
    {
        View.ViewStateEvent -= OnViewStateEvent;
        base.Finish();
    }

    private void OnViewStateEvent(ViewStateEvent @event)
    {
        switch (@event.Type)
        {
            case ViewStateEventType.Play:
                Element.FirePlayStarted();
                break;

            case ViewStateEventType.Pause:
                Element.FirePlayPaused();
                break;

            case ViewStateEventType.Ended:
                Element.FirePlayEnded();
                break;

            case ViewStateEventType.LoadedMetadata:
                // The payload is cast directly, so a payload of another type throws
                // InvalidCastException. A missing Duration clears TotalDuration instead of keeping
                // the old value.
                var loadedMetadataData = (AudioPlayerLoadedMetadataEventData)@event.Data;
                Element.TotalDuration = loadedMetadataData.Duration is not null
                    ? TimeSpan.FromSeconds(loadedMetadataData.Duration.Value)
                    : null;
                break;

            case ViewStateEventType.TimeUpdate:
                var timeUpdateEventData = (TimeUpdateEventData)@event.Data;
                Element.TotalDuration = timeUpdateEventData.Duration is not null
                    ? TimeSpan.FromSeconds(timeUpdateEventData.Duration.Value)
                    : null;

                // CurrentTime is in seconds, so 62.5 gives 1 minute 2.5 seconds. TotalDuration is
                // rewritten on every update as well, so a null Duration clears it here too.
                Element.PlayedDuration = TimeSpan.FromSeconds(timeUpdateEventData.CurrentTime);
                break;

            case ViewStateEventType.Error:
                break;
        }
    }
}
