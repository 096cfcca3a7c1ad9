namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Calendar choosing several ranges, starting empty.
/// </summary>
internal class CalendarMultipleRangeSelectState : BaseCalendarState<CalendarMultipleRangeSelectState>
{
    public override ViewStateComponent Component => ViewStateComponent.CalendarMultipleRangeSelect;
    public CalendarDateRange[] Value { get; init; } = [];

    protected override bool Equals(CalendarMultipleRangeSelectState other)
    {
        // Ranges compare in order using record value equality.
        return Value.SequenceEqual(other.Value) && base.Equals(other);
    }
}
