using System;
using System.Linq;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// A start and end pair. Record equality compares both values and their DateTimeKind is ignored by
/// DateTime equality, so a UTC and a local value with the same ticks compare equal.
/// </summary>
internal record DateRange {
  public DateTime From { get; init; }
  public DateTime To { get; init; }

  public override string ToString() {
    // UTC values are shown in local time; Local and Unspecified values are printed as stored.
    DateTime from = From.Kind == DateTimeKind.Utc ? From.ToLocalTime() : From;
    DateTime to = To.Kind == DateTimeKind.Utc ? To.ToLocalTime() : To;
    // Both halves use the current culture's short date pattern, joined by a single hyphen.
    return from.ToShortDateString() + '-' + to.ToShortDateString();
  }
}

/// <summary>
/// Date range picker field. Equals below drives change detection, so every property sent to the
/// front end must be listed there.
/// </summary>
internal class DateRangePickerState : BaseFieldState<DateRangePickerState> {
  public override ViewStateComponent Component => ViewStateComponent.DateRangePicker;

  public DateRange Value { get; init; }
  public bool Autofocus { get; init; }
  /// <summary>
  /// Defaults to true, so a state built without setting it opens the picker on focus.
  /// </summary>
  public bool OpenOnFocus { get; init; } = true;
  public string PrefixText { get; init; }
  public DisabledDates DisabledDates { get; init; }
  public DateTime[] Holidays { get; init; }
  public bool CloseOnChange { get; init; }

  public string StartDatePattern { get; init; }

  public string EndDatePattern { get; init; }

  public string DatesSeparator { get; init; }

  /// <summary>
  /// Value and DisabledDates compare by value; Holidays compares element by element through
  /// ListEqual.
  /// </summary>
  protected override bool Equals(DateRangePickerState other) {
    return Equals(Value, other.Value)
        && Autofocus == other.Autofocus
        && string.Equals(PrefixText, other.PrefixText)
        && Equals(DisabledDates, other.DisabledDates)
        && Holidays.ListEqual(other.Holidays)
        && OpenOnFocus.Equals(other.OpenOnFocus)
        && CloseOnChange.Equals(other.CloseOnChange)
        && string.Equals(StartDatePattern, other.StartDatePattern)
        && string.Equals(EndDatePattern, other.EndDatePattern)
        && string.Equals(DatesSeparator, other.DatesSeparator)
        && base.Equals(other);
  }
}
