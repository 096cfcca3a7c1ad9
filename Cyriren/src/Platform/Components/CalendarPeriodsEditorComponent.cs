/*
 * Builds the view state of a calendar where the user picks several date ranges, with the same
 * holiday and disabled-date handling as the single-date navigator. Dates become DateTime values at
 * local midnight. Holidays and weekends form one set of highlighted days, and disabled dates are
 * packed into runs of consecutive days. The element's current ranges are passed as the value.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
    class CalendarPeriodsEditorComponent : BaseElementComponent<CalendarPeriodsEditor>
    {
        public CalendarPeriodsEditorComponent(CalendarPeriodsEditor calendar) : base(calendar)
        {
        }

        protected override IViewState BuildViewState()
        {
            return new CalendarMultipleRangeSelectState
            {
                Id = this.Id,
                From = this.Element.FromDate.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local),
                To = this.Element.ToDate.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local),
                Holidays = this.BuildHolidays(),
                DisabledDates = this.BuildDisabledDates(),
                MaxColumns = 3,
                Value = this.BuildValue()
            };
        }

        private CalendarDateRange[] BuildValue()
        {
            // An empty selection gives an empty array, not null, unlike the holidays and disabled
            // dates below. Each range must have both From and To set, because reading Value on an
            // unset nullable throws.
            if (this.Element.Value.Length == 0)
                return Array.Empty<CalendarDateRange>();

            return this.Element.Value.Select(x => new CalendarDateRange
            {
                From = x.From!.Value.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local),
                To = x.To!.Value.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local)
            }).ToArray();
        }


        private DateTime[] BuildHolidays()
        {
            // Returns null when neither list has entries; a day found in both lists appears once.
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

            // After sorting, a gap of more than one day ends a range. For 1, 2, 2, 7 this gives
            // 1–2 and 7–7: the repeated 2 joins its run, and the final range is added after the
            // loop.
            var sortedDates = this.Element.DisabledDates.OrderBy(x => x).ToList();

            DateOnly periodStart = sortedDates[0];

            for (int i = 1; i < sortedDates.Count; i++)
            {
                var date = sortedDates[i];

                if (date > sortedDates[i - 1].AddDays(1))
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
