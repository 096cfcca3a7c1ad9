/*
 * Upload-completed event data, carrying only the inherited session id.
 */
namespace Cyriren.Platform.ViewStates;

internal class UploadCompletedEventData : SessionEventData;
