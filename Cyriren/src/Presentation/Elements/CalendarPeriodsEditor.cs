using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Календарь для выбора нескольких периодов дат.
/// </summary>
public class CalendarPeriodsEditor : Entry
{
	private DateOnly _fromDate;
	private DateOnly _toDate;
	private DatePeriod[] _value = Array.Empty<DatePeriod>();
	private IReadOnlyCollection<DateOnly> _holidays = Array.Empty<DateOnly>();
	private IReadOnlyCollection<DateOnly> _weekends = Array.Empty<DateOnly>();
	private IReadOnlyCollection<DateOnly> _disabledDates = Array.Empty<DateOnly>();

	/// <summary>
	/// Shows the calendar from <paramref name="fromDate"/> to <paramref name="toDate"/>.
	/// </summary>
	public CalendarPeriodsEditor(DateOnly fromDate, DateOnly toDate, string caption = null)
		: base(caption)
	{
		_fromDate = fromDate;
		_toDate = toDate;
		ValidationRules = new ValidationRulesList<CalendarPeriodsEditor>(this);
	}

	/// <summary>
	/// Первая показываемая дата.
	/// </summary>
	public DateOnly FromDate
	{
		get => _fromDate;
		set => SetProperty(ref _fromDate, value);
	}

	/// <summary>
	/// Последняя показываемая дата.
	/// </summary>
	public DateOnly ToDate
	{
		get => _toDate;
		set => SetProperty(ref _toDate, value);
	}

	/// <summary>
	/// Праздничные дни. Null is stored as an empty collection.
	/// </summary>
	public IReadOnlyCollection<DateOnly> Holidays
	{
		get => _holidays;
		set => SetProperty(ref _holidays, value ?? Array.Empty<DateOnly>());
	}

	/// <summary>
	/// Выходные дни.
	/// </summary>
	public IReadOnlyCollection<DateOnly> Weekends
	{
		get => _weekends;
		set => SetProperty(ref _weekends, value ?? Array.Empty<DateOnly>());
	}

	/// <summary>
	/// Даты, которые нельзя выбрать.
	/// </summary>
	public IReadOnlyCollection<DateOnly> DisabledDates
	{
		get => _disabledDates;
		set => SetProperty(ref _disabledDates, value ?? Array.Empty<DateOnly>());
	}

	/// <summary>
	/// Выбранные периоды; never null, an empty array means nothing is selected.
	/// </summary>
	public new DatePeriod[] Value
	{
		get => (DatePeriod[])base.Value;
		set => base.Value = value;
	}

	public ValidationRulesList<CalendarPeriodsEditor> ValidationRules { get; }

	internal override ValidationRulesList GetValidationRules() => ValidationRules;

	internal override object GetValue() => _value;

	/// <summary>
	/// Null or a value of another type clears the selection. No change event is raised for an
	/// equal sequence of periods.
	/// </summary>
	internal override void SetValue(object value)
	{
		var periods = value as DatePeriod[] ?? Array.Empty<DatePeriod>();
		if (IsValueEquals(_value, periods))
			return;

		_value = periods;
		FirePropertyChanged(nameof(Value));
	}

	internal override bool IsValueEquals(object oldValue, object newValue)
	{
		var oldPeriods = oldValue as DatePeriod[] ?? Array.Empty<DatePeriod>();
		var newPeriods = newValue as DatePeriod[] ?? Array.Empty<DatePeriod>();

		return oldPeriods.SequenceEqual(newPeriods);
	}
}
