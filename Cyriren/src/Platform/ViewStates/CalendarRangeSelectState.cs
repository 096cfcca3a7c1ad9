namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Calendar choosing one range, or none when null.
/// </summary>
internal class CalendarRangeSelectState : BaseCalendarState<CalendarRangeSelectState>
{
    public override ViewStateComponent Component => ViewStateComponent.CalendarRangeSelect;
    public CalendarDateRange Value { get; init; }

    protected override bool Equals(CalendarRangeSelectState other)
    {
        return Equals(Value, other.Value) && base.Equals(other);
    }
}
