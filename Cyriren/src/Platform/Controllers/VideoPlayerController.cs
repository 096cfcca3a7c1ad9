/*
 * Relays view-state events from the view to the bound VideoPlayer element. Play, pause and end
 * become element events, while metadata and time updates set its size, duration and current time.
 * Start subscribes and Finish unsubscribes before base cleanup, so the element is updated only
 * between those two calls.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class VideoPlayerController : BindingController<View, VideoPlayer>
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
                // The payload is cast without a check, so a LoadedMetadata event carrying any
                // other data type throws InvalidCastException.
                var loadedMetadata = (VideoPlayerLoadedMetadataEventData)@event.Data!;
                Element.VideoHeight = loadedMetadata.VideoHeight;
                Element.VideoWidth = loadedMetadata.VideoWidth;
                // A missing duration becomes TimeSpan.Zero; for example, 12.5 gives 00:00:12.5.
                Element.Duration = TimeSpan.FromSeconds(loadedMetadata.Duration ?? 0);
                break;
            case ViewStateEventType.TimeUpdate:
                var data = (TimeUpdateEventData)@event.Data!;
                // Every time update also rewrites Duration, mapping a missing value to zero as the
                // metadata case does.
                Element.Duration = TimeSpan.FromSeconds(data.Duration ?? 0);
                Element.CurrentTime = TimeSpan.FromSeconds(data.CurrentTime);
                break;
        }
    }
}
