/*
 * Turns a CalendarNavigator element into the view state of a single-date picker. Each DateOnly
 * from the element becomes a DateTime at local midnight, so the view compares whole days only.
 * Holidays and weekends are merged into one set of highlighted days. Disabled dates are collapsed
 * into runs of consecutive days, so the view gets a few spans instead of one entry per day.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
    class CalendarNavigatorComponent : BaseElementComponent<CalendarNavigator>
    {
        public CalendarNavigatorComponent(CalendarNavigator calendar) : base(calendar)
        {
        }

        protected override IViewState BuildViewState()
        {
            return new CalendarDateSelectState
            {
                Id = this.Id,
                From = this.Element.FromDate.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local),
                To = this.Element.ToDate.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local),
                Holidays = this.BuildHolidays(),
                DisabledDates = this.BuildDisabledDates(),
                MaxColumns = 3,
                Value = this.Element.SelectedDate.HasValue ? this.Element.SelectedDate.Value.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local) : null
            };
        }

        private DateTime[] BuildHolidays()
        {
            // Returns null, not an empty array, when there is nothing to mark. The HashSet keeps a
            // day listed as both holiday and weekend only once, and its array order is not
            // defined.
            if (this.Element.Holidays.Count == 0 && this.Element.Weekends.Count == 0)
                return null;

            var times = new HashSet<DateTime>(this.Element.Holidays.Select(x => x.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local)));
            times.UnionWith(this.Element.Weekends.Select(x => x.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local)));

            return times.ToArray();
        }

        private DisabledDates BuildDisabledDates()
        {
            if (this.Element.DisabledDates.Count == 0)
                return null;

            var periods = new List<DateRange>();

            // Sorting lets one pass find the runs. For 3, 4, 5, 9, the gap before 9 closes the
            // range 3–5, and the last range, 9–9, is added after the loop. A repeated date is
            // never later than the previous day plus one, so it stays in the current run.
            var sortedDates = this.Element.DisabledDates.OrderBy(x => x).ToList();

            DateOnly periodStart = sortedDates[0];

            for (int i = 1; i < sortedDates.Count; i++)
            {
                var date = sortedDates[i];

                if(date > sortedDates[i-1].AddDays(1))
                {
                    periods.Add(new DateRange()
                    {
                        From = periodStart.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local),
                        To = sortedDates[i - 1].ToDateTime(TimeOnly.MinValue, DateTimeKind.Local)
                    });
                    periodStart = sortedDates[i];
                }
            }

            periods.Add(new DateRange
            {
                From = periodStart.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local),
                To = sortedDates[^1].ToDateTime(TimeOnly.MinValue, DateTimeKind.Local)
            });

            return new DisabledDates()
            {
                Ranges = periods
            };
        }
    }
}
