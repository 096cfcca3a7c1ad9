namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Date field; OpenOnFocus defaults to true, so the picker opens on focus unless turned off.
/// </summary>
internal class DatePickerState : BaseFieldState<DatePickerState>
{
    public override ViewStateComponent Component => ViewStateComponent.DatePicker;
    public DateTime? Value { get; set; }
    public bool Autofocus { get; init; }
    public string PrefixText { get; init; }
    public bool OpenOnFocus { get; set; } = true;
    public DisabledDates DisabledDates { get; init; }
    public DateTime[] Holidays { get; init; }
    public bool CloseOnChange { get; init; }
    public string DatePattern { get; init; }

    /// <summary>
    /// Holidays compare in order, and both text fields compare ordinally and null-tolerantly.
    /// </summary>
    protected override bool Equals(DatePickerState other)
    {
        return Value.Equals(other.Value) && Autofocus == other.Autofocus && string.Equals(PrefixText, other.PrefixText)
               && Equals(DisabledDates, other.DisabledDates) && Holidays.ListEqual(other.Holidays)
               && OpenOnFocus.Equals(other.OpenOnFocus) && CloseOnChange.Equals(other.CloseOnChange)
               && string.Equals(DatePattern, other.DatePattern) && base.Equals(other);
    }
}
