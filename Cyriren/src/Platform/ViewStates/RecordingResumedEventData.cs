/*
 * Event data for a resumed recording, carrying only the inherited session id.
 */
namespace Cyriren.Platform.ViewStates;

internal class RecordingResumedEventData : SessionEventData;
