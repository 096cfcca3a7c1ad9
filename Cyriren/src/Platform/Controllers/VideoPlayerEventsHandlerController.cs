/*
 * Copies playback events from the view onto the video player element. Play, pause and end become
 * Fire calls, and metadata sets the video size and total duration. Time updates refresh both the
 * total and the played durations, while Error and unlisted types are ignored. Start subscribes and
 * Finish unsubscribes.
 */
using System;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class VideoPlayerEventsHandlerController : BindingController<View, VideoPlayer>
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
                // InvalidCastException. A null Duration clears TotalDuration.
                var loadedMetadataData = (VideoPlayerLoadedMetadataEventData)@event.Data;
                Element.VideoHeight = loadedMetadataData.VideoHeight;
                Element.VideoWidth = loadedMetadataData.VideoWidth;
                Element.TotalDuration = loadedMetadataData.Duration is not null
                    ? TimeSpan.FromSeconds(loadedMetadataData.Duration.Value)
                    : null;
                break;

            case ViewStateEventType.TimeUpdate:
                var timeUpdateEventData = (TimeUpdateEventData)@event.Data;
                Element.TotalDuration = timeUpdateEventData.Duration is not null
                    ? TimeSpan.FromSeconds(timeUpdateEventData.Duration.Value)
                    : null;

                // CurrentTime is in seconds, so 90.25 becomes 1 minute 30.25 seconds.
                // TimeSpan.FromSeconds throws for NaN or for values beyond its range.
                Element.PlayedDuration = TimeSpan.FromSeconds(timeUpdateEventData.CurrentTime);
                break;

            case ViewStateEventType.Error:
                break;
        }
    }
}
