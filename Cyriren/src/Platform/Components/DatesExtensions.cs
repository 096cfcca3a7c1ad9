/*
 * Converts domain date periods into the date-range and disabled-dates view states a date picker
 * uses, reading each date as local midnight and sending it as UTC.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;

namespace Cyriren.Platform.Components;

/// <summary>
/// https://react-day-picker.js.org/guides/matching-dates/
/// </summary>
internal static class DatesExtensions
{
    public static DateRange? ToDateRange(this DatePeriod? period)
    {
        // A null period or one marked Full yields no range.
        if (period is null || period.Value.Full)
        {
            return null;
        }

        // A missing bound becomes DateTime.MinValue. In a zone three hours ahead of UTC, local
        // midnight becomes 21:00 UTC on the previous day.
        DateTime from = period.Value.From?.ToDateTime(new TimeOnly(), DateTimeKind.Local).ToUniversalTime() ?? DateTime.MinValue;
        DateTime to = period.Value.To?.ToDateTime(new TimeOnly(), DateTimeKind.Local).ToUniversalTime() ?? DateTime.MinValue;

        return new DateRange()
        {
            From = from,
            To = to
        };
    }

    public static DisabledDates? ConvertToDisabledDates(this IReadOnlyCollection<DatePeriod> periods)
    {
        if (periods.Count == 0)
        {
            return null;
        }

        DisabledDates disabledDates = new DisabledDates();
        // The first period with no To sets After from its From, and the first with no From sets
        // Before from its To. If no period matches, a default DatePeriod is read instead.
        disabledDates.After = periods.FirstOrDefault(x => !x.To.HasValue).From?.ToDateTime(new TimeOnly(), DateTimeKind.Local).ToUniversalTime();
        disabledDates.Before = periods.FirstOrDefault(x => !x.From.HasValue).To?.ToDateTime(new TimeOnly(), DateTimeKind.Local).ToUniversalTime();
        disabledDates.Ranges = periods.Where(x => x.From.HasValue && x.To.HasValue).Select(x => new DateRange()
        {
            From = x.From!.Value.ToDateTime(new TimeOnly(), DateTimeKind.Local).ToUniversalTime(),
            To = x.To!.Value.ToDateTime(new TimeOnly(), DateTimeKind.Local).ToUniversalTime()
        }).ToList();

        return disabledDates;
    }
}
