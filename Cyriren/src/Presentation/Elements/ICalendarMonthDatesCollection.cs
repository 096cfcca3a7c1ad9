/*
 * Second step of a month-then-day lookup: Day returns one date's settings.
 */
using System.ComponentModel;


namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public interface ICalendarMonthDatesCollection
{
   public ICalendarDateSettings Day(int day);
}
