/*
 * Base for session event data; every subclass must set the session id.
 */
namespace Cyriren.Platform.ViewStates;

internal abstract class SessionEventData
{
    public required string SessionId { get; init; }
}
