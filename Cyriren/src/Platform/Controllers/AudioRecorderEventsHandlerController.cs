/*
 * Keeps the audio recorder element in step with recording events from the view. Start subscribes
 * and Finish unsubscribes. The dispatcher hands each known event type to a handler, which updates
 * CurrentAudioRecord, replaces State and fires the matching element event. The start handler
 * records a wall-clock start time, and the stop and chunk handlers read that time, so they need a
 * start event to have come first.
 */
using System;
using Cyriren.Platform.ViewStates;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using AudioRecord = Cyriren.Presentation.Elements.AudioRecord;
using AudioRecorderState = Cyriren.Presentation.Elements.AudioRecorderState;

namespace Cyriren.Platform.Controllers;

internal class AudioRecorderEventsHandlerController : BindingController<View, AudioRecorder>
{
	/// <summary>
	/// This is set only when a recording starts and is never reset. Durations are measured from it,
	/// so any paused spans are counted in them.
	/// </summary>
	private DateTime? _currentRecordingStartTime;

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
            case ViewStateEventType.RecordingStarted:
                OnRecordStarted(@event);
                break;

            case ViewStateEventType.RecordingPaused:
                OnRecordPaused(@event);
                break;

            case ViewStateEventType.RecordingResumed:
                OnRecordResumed(@event);
                break;

            case ViewStateEventType.RecordingStopped:
                OnRecordStopped(@event);
                break;

            case ViewStateEventType.AudioChunk:
                OnChunkReceived(@event);
                break;

            case ViewStateEventType.RecordingError:
                OnRecordError(@event);
                break;
        }
    }

    private void OnRecordStarted(ViewStateEvent @event)
    {
        _currentRecordingStartTime = DateTime.Now;
        // Guid.Parse throws FormatException if the session id is not a Guid. The record begins
        // empty, with zero duration and zero bytes, until chunk or stop events fill those in.
        var eventData = (RecordingStartedEventData)@event.Data;
        var record = new AudioRecord
        {
            Id = Guid.Parse(eventData.SessionId),
            Audio = Element.Format.Audio,
            FileExtension = ".webm",
            MimeType = eventData.MimeType,
            Duration = TimeSpan.Zero,
            LengthInBytes = 0
        };

        Element.CurrentAudioRecord = record;
        Element.State = new AudioRecorderState { Recording = true };
        Element.FireRecordStarted();
    }

    private void OnRecordStopped(ViewStateEvent @event)
    {
        var eventData = (RecordingStoppedEventData)@event.Data;
        // If there is no current record, the stop event is dropped and nothing is fired. The MIME
        // type carries over from the record made at start. The duration is the time elapsed since
        // the start: a recording started at 10:00:00 and stopped at 10:00:42 gives 42 seconds.
        if (Element.CurrentAudioRecord == null)
            return;

        var existingRecord = Element.CurrentAudioRecord;
        var record = new AudioRecord
        {
            Id = Guid.Parse(eventData.SessionId),
            Audio = Element.Format.Audio,
            FileExtension = ".webm",
            MimeType = existingRecord.MimeType,
            Duration = DateTime.Now - _currentRecordingStartTime!.Value,
            LengthInBytes = eventData.Size
        };

        Element.CurrentAudioRecord = record;
        Element.State = new AudioRecorderState { Recording = false };
        Element.FireRecordStopped();
    }

    private void OnRecordPaused(ViewStateEvent @event)
    {
        // The discarded cast only checks the payload type. A payload of another type throws
        // InvalidCastException, while null passes.
        _ = (RecordingPausedEventData)@event.Data;
        Element.State = new AudioRecorderState { Recording = true, Paused = true };
        Element.FireRecordPaused();
    }

    private void OnRecordResumed(ViewStateEvent @event)
    {
        _ = (RecordingResumedEventData)@event.Data;
        Element.State = new AudioRecorderState { Recording = true, Paused = false };
        Element.FireRecordResumed();
    }

    private void OnRecordError(ViewStateEvent @event)
    {
        var eventData = (RecordingErrorEventData)@event.Data;
        Element.State = new AudioRecorderState { ErrorMessage = eventData.Message };
        Element.FireErrorHandled();
    }

    private void OnChunkReceived(ViewStateEvent @event)
    {
        var eventData = (AudioChunkEventData)@event.Data;
        // Chunks that arrive with no current record are ignored. Otherwise the record is rebuilt
        // with the chunk's size and the elapsed time, and no element event is fired.
        if (Element.CurrentAudioRecord == null)
            return;

        var existingRecord = Element.CurrentAudioRecord;
        var record = new AudioRecord
        {
            Id = Guid.Parse(eventData.SessionId),
            Audio = Element.Format.Audio,
            FileExtension = ".webm",
            MimeType = existingRecord.MimeType,
            Duration = DateTime.Now - _currentRecordingStartTime!.Value,
            LengthInBytes = eventData.Size
        };

        Element.CurrentAudioRecord = record;
	}
}
