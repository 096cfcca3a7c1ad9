namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Calendar choosing many dates, starting empty.
/// </summary>
internal class CalendarMultipleDateSelectState : BaseCalendarState<CalendarMultipleDateSelectState>
{
    public override ViewStateComponent Component => ViewStateComponent.CalendarMultipleDateSelect;
    public DateTime[] Values { get; init; } = [];

    /// <summary>
    /// Order matters: the same dates in another order count as a change.
    /// </summary>
    protected override bool Equals(CalendarMultipleDateSelectState other)
    {
        return Values.SequenceEqual(other.Values) && base.Equals(other);
    }
}
