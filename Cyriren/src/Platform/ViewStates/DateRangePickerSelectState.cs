using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes the date range picker select view state.
/// </summary>
internal class DateRangePickerSelectState : BaseViewState<DateRangePickerSelectState>
{
    /// <inheritdoc/>
    public override ViewStateComponent Component => ViewStateComponent.DateRangePickerSelect;

    /// <summary>
    /// Gets selected date range.
    /// </summary>
    [JsonPropertyName("value")]
    public CalendarDateRange? Value { get; init; }

    /// <summary>
    /// Gets displayed months count.
    /// </summary>
    [JsonPropertyName("monthsCount")]
    public int? MonthsCount { get; init; }
    
    /// <summary>
    /// Gets year to show in the calendar when the value is not set.
    /// </summary>
    [JsonPropertyName("showYear")]
    public int? ShowYear { get; init; }

    /// <summary>
    /// Gets month to show in the calendar when the value is not set.
    /// </summary>
    [JsonPropertyName("showMonth")]
    public int? ShowMonth { get; init; }

    /// <summary>
    /// Gets disabled dates.
    /// </summary>
    [JsonPropertyName("disabledDates")]
    public DisabledDates? DisabledDates { get; init; }

    /// <summary>
    /// Gets holidays.
    /// </summary>
    [JsonPropertyName("holidays")]
    public DateTime[]? Holidays { get; init; }

    /// <summary>
    /// Gets current date.
    /// </summary>
    [JsonPropertyName("now")]
    public DateTime? Now { get; init; }

    /// <inheritdoc/>
    protected override bool Equals(DateRangePickerSelectState other)
    {
        // Value and DisabledDates go through object Equals, so their types must override equality,
        // or a rebuilt but identical range counts as a change.
        return Equals(Value, other.Value) &&
               MonthsCount.Equals(other.MonthsCount) &&
               ShowYear.Equals(other.ShowYear) &&
               ShowMonth.Equals(other.ShowMonth) &&
               Equals(DisabledDates, other.DisabledDates) &&
               Holidays.ListEqual(other.Holidays) &&
               Nullable.Equals(Now, other.Now) &&
               base.Equals(other);
    }
}
