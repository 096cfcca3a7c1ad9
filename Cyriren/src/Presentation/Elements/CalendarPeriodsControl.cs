/*
 * Base for a one-year calendar control whose value is an array of date periods. The constructor
 * builds twelve month grids and a date-to-button map exposed as Dates. Setting Value normalizes
 * the periods to sorted, merged, whole-day ranges within Year and raises a change only when the
 * result differs pairwise. Controllers attach through the OnDateSelected and
 * OnDateHighligtedChanged slots and the period-selection events.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Cyriren.Presentation.Elements.Internal;
using System.Linq;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// <see cref="Entry"/> element of <see cref="ItemKind.CalendarNavigation"/> kind.
/// Contains collection of <see cref="CalendarMonthItem"/> element of <see cref="ItemKind.CalendarMonth"/> kind.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class CalendarPeriodsControl : Entry
{
	/// <summary>
	/// Initializes a new instance of <see cref="CalendarPeriodsControl"/>:
	/// calendar control with <see cref="Entry.Caption"/> setted as <paramref name="caption"/>
	/// and with twelve months of <paramref name="year"/>.
	/// </summary>
	/// <param name="caption">The caption.</param>
	/// <param name="year">The year.</param>
	internal CalendarPeriodsControl(string caption, int year)
		: base(caption)
	{
		Year = year;
		Caption = caption;
		Dictionary<DateTime, ICalendarDateSettings> dates = new();
		for (int monthNumber = 1; monthNumber <= 12; monthNumber++)
		{
			var month = new CalendarMonthItem(year, monthNumber) { Parent = this };
			Months.Add(month);
			for (int x = 0; x < 6; x++)
			{
				for (int y = 0; y < 7; y++)
				{
					if (month.Days[x, y] != null)
					{
						dates[month.Days[x, y].Date] = month.Days[x, y];
					}
				}
			}

			Dates = new CalendarDatesCollection(dates);
		}
	}

	public ICalendarDatesCollection Dates { get; }

	/// <summary>
	/// Sets up saturdays and sundays as weekends.
	/// </summary>
	public void SetupDefaultWeekends()
	{
		foreach (var date in Dates.Keys)
		{
			if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
			{
				Dates[date].Weekend = true;
			}
		}
	}

	/// <summary>
	/// Sets default holidays.
	/// </summary>
	public void SetupDefaultHolidays()
	{
		Dates[new DateTime(Year, 1, 1)].Holiday = true;
		Dates[new DateTime(Year, 1, 2)].Holiday = true;
		Dates[new DateTime(Year, 1, 3)].Holiday = true;
		Dates[new DateTime(Year, 1, 4)].Holiday = true;
		Dates[new DateTime(Year, 1, 5)].Holiday = true;
		Dates[new DateTime(Year, 1, 6)].Holiday = true;
		Dates[new DateTime(Year, 1, 7)].Holiday = true;
		Dates[new DateTime(Year, 2, 23)].Holiday = true;
		Dates[new DateTime(Year, 3, 8)].Holiday = true;
		Dates[new DateTime(Year, 5, 1)].Holiday = true;
		Dates[new DateTime(Year, 5, 9)].Holiday = true;
		Dates[new DateTime(Year, 6, 12)].Holiday = true;
		Dates[new DateTime(Year, 11, 4)].Holiday = true;
	}

	private Period[] _value;
	internal Period[] Value
	{
		get => _value;
		set
		{
			// Normalization runs before the equality check, so an unsorted or overlapping array
			// that merges to the current value raises no change.
			value = NormalizeValue(value);
			if (IsValueEquals(Value, value) == true)
			{
				return;
			}

			_value = value;
			FirePropertyChanged();
		}
	}

	internal override object GetValue()
	{
		return Value;
	}

	internal override void SetValue(object value)
	{
		// Values of any other type are ignored and leave Value unchanged; null also fails this
		// test and is ignored.
		if (value is not Period[])
		{
			return;
		}

		Value = (Period[])value;
	}

	/// <summary>
	/// Gets calendar year.
	/// </summary>
	public int Year { get; }

	/// <summary>
	/// Gets collection of <see cref="CalendarMonthItem"/> elements.
	/// </summary>
	internal List<CalendarMonthItem> Months { get; } = new();

	private Period _preselectedPeriod;
	internal Period PreselectedPeriod
	{
		get => _preselectedPeriod;
		set
		{
			if (_preselectedPeriod == value)
			{
				return;
			}

			_preselectedPeriod = value;
			FirePropertyChanged();
		}
	}

	/// <summary>
	/// These are single delegate slots rather than events, and CalendarSelectionController
	/// overwrites both in its Start.
	/// </summary>
	internal Action<DateTime> OnDateSelected { get; set; }
	internal Action<DateTime> OnDateHighligtedChanged { get; set; }

	internal event Action PeriodSelectionStarted;

	internal void StartPeriodSelection()
	{
		PeriodSelectionStarted?.Invoke();
	}

	internal event Action PeriodSelectionFinished;

	internal void FinishPeriodSelection()
	{
		PeriodSelectionFinished?.Invoke();
	}

	internal event Action PeriodSelectionCancelled;

	internal void CancelPeriodSelection()
	{
		PeriodSelectionCancelled?.Invoke();
	}

	internal abstract CalendarControlSelectionMode SelectionMode { get; }

	/// <summary>
	/// Yields buttons month by month, row by row, column by column, which is date order because
	/// each row runs Monday to Sunday; selection indexing relies on this order.
	/// </summary>
	internal IEnumerable<CalendarDayButton> DayButtons =>
		from month in Months
		from xItem in Enumerable.Range(0, 6)
		from yItem in Enumerable.Range(0, 7)
		let day = month.Days[xItem, yItem]
		where day != null
		select day;

	internal override sealed bool IsContainer => true;

	private ValidationMode ValidationMode => base.ValidationMode;

	/// <summary>
	/// Both null counts as equal and one null as unequal; otherwise lengths are compared, then
	/// periods pairwise with != in order, so the same periods in another order differ.
	/// </summary>
	internal override bool IsValueEquals(object oldValue, object newValue)
	{
		if (oldValue == null && newValue == null)
		{
			return true;
		}

		if (oldValue == null || newValue == null)
		{
			return false;
		}

		var periods1 = (Period[])oldValue;
		var periods2 = (Period[])newValue;
		if (periods1.Length != periods2.Length)
		{
			return false;
		}

		for (int i = 0; i < periods1.Length; i++)
		{
			if (periods1[i] != periods2[i])
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Example: [5–7 Mar, 1–3 Mar, 4–4 Mar] sorts to 1–3, 4–4, 5–7. Since 3 March plus one day
	/// reaches 4 March, the first two merge to 1–4, and i-- retries that against 5–7, giving 1–7.
	/// </summary>
	private Period[] NormalizeValue(Period[] value)
	{
		if (IsNormalizedValue(value) == true)
		{
			return value;
		}

		// Drops periods missing an end or leaving Year, and truncates times to dates; a period of
		// 30 December to 2 January of the next year is removed, not clipped.
		var periods = value
			.Where(x => x.From.HasValue && x.To.HasValue)
			.Where(x => x.From.Value.Year == Year && x.To.Value.Year == Year)
			.Select(x => new Period(x.From.Value.Date, x.To.Value.Date))
			.OrderBy(x => x.From.Value)
			.ToList();

		for (int i = 0; i < periods.Count - 1; i++)
		{
			var period1 = periods[i];
			var period2 = periods[i + 1];
			if (period1.To.Value.AddDays(1) >= period2.From)
			{
				periods.RemoveAt(i + 1);
				periods[i] = new Period(period1.From.Value, period2.To > period1.To ? period2.To : period1.To);
				i--;
			}
		}

		return periods.ToArray();
	}

	/// <summary>
	/// An array is already normal when every period has both ends as midnight dates in Year and
	/// each starts at least two days after the previous one ends; 1–3 March then 4 March fails this
	/// and needs merging.
	/// </summary>
	private bool IsNormalizedValue(Period[] value)
	{
		if (value == null || value.Length == 0)
		{
			return true;
		}

		if (IsValidPeriod(value[0]) == false)
		{
			return false;
		}

		for (int i = 1; i < value.Length; i++)
		{
			if (IsValidPeriod(value[i]) == false)
			{
				return false;
			}

			if (value[i].From.Value <= value[i - 1].To.Value.AddDays(1))
			{
				return false;
			}
		}

		return true;
	}

	private bool IsValidPeriod(Period period)
	{
		if (period.From.HasValue == false || period.To.HasValue == false)
		{
			return false;
		}

		if (IsValidDate(period.From.Value) == false)
		{
			return false;
		}

		if (IsValidDate(period.To.Value) == false)
		{
			return false;
		}

		return true;
	}

	private bool IsValidDate(DateTime date)
	{
		if (date.Year != Year)
		{
			return false;
		}

		// Rejects any time-of-day part: 5 March 12:00 differs from its Date.
		if (date.Date != date)
		{
			return false;
		}

		return true;
	}
}
