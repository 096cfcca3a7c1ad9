namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Calendar choosing one optional date.
/// </summary>
internal class CalendarDateSelectState : BaseCalendarState<CalendarDateSelectState>
{
    public override ViewStateComponent Component => ViewStateComponent.CalendarDateSelect;
    public DateTime? Value { get; init; }

    protected override bool Equals(CalendarDateSelectState other)
    {
        return Value.Equals(other.Value) && base.Equals(other);
    }
}
