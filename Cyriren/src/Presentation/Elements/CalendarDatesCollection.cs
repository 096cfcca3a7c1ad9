/*
 * Exposes a calendar's per-date settings as a read-only dictionary keyed by date, with month/day
 * lookup and period-wide setters. The year comes from the first key, so the map must not be empty.
 * Month views build a DateTime from that year and look it up. The period indexer returns a
 * write-only object that pushes each setting to every date of the period, clipped to the year.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

class CalendarDatesCollection : ReadOnlyDictionary<DateTime, ICalendarDateSettings>, ICalendarDatesCollection
{
	public CalendarDatesCollection(IDictionary<DateTime, ICalendarDateSettings> map)
		: base(map)
	{
		_year = map.Keys.First().Year;
		_months = new CalendarMonthDatesCollection[12];
		for (int i = 0; i < 12; i++)
		{
			_months[i] = new(this, i + 1);
		}
	}

	public ICalendarPeriodSettings this[Period period] => new CalendarPeriodSettings(this, period);

	public ICalendarMonthDatesCollection Month(int month)
	{
		if (month < 1 || month > 12)
			throw new ArgumentOutOfRangeException(nameof(month));

		return _months[month - 1];
	}

	private readonly int _year;
	private readonly CalendarMonthDatesCollection[] _months;

	private class CalendarMonthDatesCollection : ICalendarMonthDatesCollection
	{
		private readonly CalendarDatesCollection _dates;
		private readonly int _month;

		public CalendarMonthDatesCollection(CalendarDatesCollection dates, int month)
		{
			_dates = dates;
			_month = month;
		}

		public ICalendarDateSettings Day(int day)
		{
			// A day that does not exist in the month throws from the DateTime constructor, for
			// example Day(30) for February.
			var date = new DateTime(_dates._year, _month, day);
			return _dates[date];
		}
	}

	private class CalendarPeriodSettings : ICalendarPeriodSettings
	{
		private readonly CalendarDatesCollection _dates;
		private readonly Period _period;

		public CalendarPeriodSettings(CalendarDatesCollection dates, Period period)
		{
			_dates = dates;
			_period = period;
		}

		/// <summary>
		/// Each setter applies the value to every date ToDatesSettings yields; nothing is stored on
		/// this object.
		/// </summary>
		public string Caption { set { ToDatesSettings(_period).ForEach(x => x.Caption = value); } }
		public string Hint { set { ToDatesSettings(_period).ForEach(x => x.Hint = value); } }
		public bool Disabled { set { ToDatesSettings(_period).ForEach(x => x.Disabled = value); } }
		public CalendarDateCaptionStyle CaptionStyle { set { ToDatesSettings(_period).ForEach(x => x.CaptionStyle = value); } }

		private IEnumerable<ICalendarDateSettings> ToDatesSettings(Period period)
		{
			if (period == null)
			{
				yield break;
			}

			if (period.From.HasValue == false || period.To.HasValue == false)
			{
				yield break;
			}

			// The first key is taken as the start of a one-year window, so a period of 20 December
			// to 10 January of the next year is clipped to 20–31 December.
			DateTime availableFrom = _dates.Keys.First();
			DateTime availableTo = availableFrom.AddYears(1).AddDays(-1);
			if (period.From.Value > availableTo)
			{
				yield break;
			}

			if (period.To.Value < availableFrom)
			{
				yield break;
			}

			DateTime startDate = period.From.Value.Date;
			if (startDate < availableFrom)
			{
				startDate = availableFrom;
			}

			DateTime finishDate = period.To.Value.Date;
			if (finishDate > availableTo)
			{
				finishDate = availableTo;
			}

			DateTime date = startDate;
			while (date <= finishDate)
			{
				yield return _dates[date];
				date = date.AddDays(1);
			}
		}
	}
}
