namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Shared calendar fields: visible range, column limit, disabled dates and holidays.
/// </summary>
internal abstract class BaseCalendarState<T> : BaseViewState<T> where T : BaseCalendarState<T>
{
    public DateTime? From { get; init; }
    public DateTime? To { get; init; }
    public int? MaxColumns { get; init; }
    public DisabledDates DisabledDates { get; init; }
    public DateTime[] Holidays { get; init; }

    /// <summary>
    /// Holidays compare element by element in order; DisabledDates compares through its own Equals.
    /// </summary>
    protected override bool Equals(T other)
    {
        return From.Equals(other.From) && To.Equals(other.To) && MaxColumns.Equals(other.MaxColumns)
               && Equals(DisabledDates, other.DisabledDates) && Holidays.ListEqual(other.Holidays) && base.Equals(other);
    }
}
