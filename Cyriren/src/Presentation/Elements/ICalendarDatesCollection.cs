/*
 * Read-only map from dates to their settings, which also reaches settings for a whole period or,
 * through Month, by month and then day.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;


namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public interface ICalendarDatesCollection : IReadOnlyDictionary<DateTime, ICalendarDateSettings>
{
   public ICalendarPeriodSettings this[Period period] { get; }

   public ICalendarMonthDatesCollection Month(int month);
}
