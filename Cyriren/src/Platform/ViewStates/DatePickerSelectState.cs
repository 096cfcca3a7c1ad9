using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes the date picker select view state.
/// </summary>
internal class DatePickerSelectState : BaseViewState<DatePickerSelectState>
{
    /// <inheritdoc/>
    public override ViewStateComponent Component => ViewStateComponent.DatePickerSelect;

    /// <summary>
    /// Gets selected date.
    /// </summary>
    [JsonPropertyName("value")]
    public DateTime? Value { get; init; }

    /// <summary>
    /// Gets displayed months count.
    /// </summary>
    [JsonPropertyName("monthsCount")]
    public int? MonthsCount { get; init; }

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
    protected override bool Equals(DatePickerSelectState other)
    {
        // Holidays is compared element by element with ListEqual, while DisabledDates relies on
        // its own Equals override.
        return Value.Equals(other.Value) &&
               MonthsCount.Equals(other.MonthsCount) &&
               Equals(DisabledDates, other.DisabledDates) &&
               Holidays.ListEqual(other.Holidays) &&
               Nullable.Equals(Now, other.Now) &&
               base.Equals(other);
    }
}
