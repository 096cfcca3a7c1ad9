/*
 * Calendar rules over a FromDate to ToDate span, kept as sets of weekend, holiday and disabled
 * dates. Methods take params arrays, so one call can add or remove many dates, and the HashSet
 * types hold each date at most once.
 */
using System;
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements;

interface ICalendarBehavior
{
	DateOnly FromDate { get; }
	DateOnly ToDate { get; }
	HashSet<DateOnly> Weekends { get; }
	HashSet<DateOnly> Holidays { get; }
	HashSet<DateOnly> DisabledDates { get; }
	void SetupWeekends(params DayOfWeek[] dayOfWeeks);
	void AddWeekends(params DateOnly[] weekends);
	void RemoveWeekends(params DateOnly[] weekends);
	void SetupCommonRussianHolidays();
	void AddHolidays(params DateOnly[] holidays);
	void RemoveHolidays(params DateOnly[] holidays);
	void DisableDates(params DateOnly[] dates);
	void EnableDates(params DateOnly[] dates);
}
