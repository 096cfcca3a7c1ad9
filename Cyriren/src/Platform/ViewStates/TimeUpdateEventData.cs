/*
 * Media time update: the current time and a duration that may be absent.
 */
namespace Cyriren.Platform.ViewStates;

internal class TimeUpdateEventData
{
    public double CurrentTime { get; set; }
    
    public double? Duration { get; set; }
}
