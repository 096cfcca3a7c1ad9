/*
 * Relays recording lifecycle events from the platform view to the bound VideoRecorder element.
 * Start subscribes to View.ViewStateEvent and Finish unsubscribes before calling base.Finish, so
 * notifications reach the element only between those two calls.
 */
namespace Cyriren.Platform.Controllers;

using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

/// <summary>
/// Контроллер элемента управления создания видеозаписи в приложении
/// </summary>
internal class VideoRecorderController : BindingController<View, VideoRecorder>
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
    // Events without a type carry nothing to dispatch and are dropped.
    if (@event.Type == null)
      return;

    switch (@event.Type.Value)
    {
      case ViewStateEventType.RecordingStarted:
      // A resume is reported to the element as a start, so the element cannot tell a fresh
      // recording from a resumed one.
      case ViewStateEventType.RecordingResumed:
        Element.FireRecordStarted();
        break;

      case ViewStateEventType.RecordingPaused:
        Element.FireRecordPaused();
        break;

      case ViewStateEventType.RecordingStopped:
        Element.FireRecordEnded();
        break;

      case ViewStateEventType.VideoChunk:
        _ = (VideoChunkEventData)@event.Data;
        break;

      case ViewStateEventType.RecordingError:
      case ViewStateEventType.StreamReady:
      case ViewStateEventType.StreamError:
      default:
        return;
    }
  }
}
