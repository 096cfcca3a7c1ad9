/*
 * Maps a quarter, given as a number from 1 to 4 or as text holding a Russian ordinal stem, to its
 * first and last day in the year passed as a string, or in the current year when the year is null.
 * An out-of-range number or text with none of the stems yields null.
 */
namespace Cyriren.Presentation.Parsers.PeriodParser
{
    internal static class QuarterToPeriodConverter
    {
        public static Tuple<DateOnly, DateOnly>? GetQuarterPeriod(string quarter, string? year) 
        {
            quarter = quarter.ToLower();
            var curDate = DateTime.Now;

            int quarterYear;
            if (year != null)
            {
                int.TryParse(year, out quarterYear);

            }
            else
            {
                quarterYear = curDate.Year;
            }

            // Integer text is handled entirely in this block; only text that is not an integer
            // reaches the stem checks below.
            if (int.TryParse(quarter, out int quarterNumber))
            {
                if (quarterNumber > 4 || quarterNumber < 1)
                {
                    return null;
                }

                if (quarterNumber == 1)
                {
                    // The end day comes from DaysInMonth on the current year, but March, June,
                    // September and December have the same length every year (31, 30, 30, 31), so
                    // quarterYear alone decides the dates.
                    return new Tuple<DateOnly, DateOnly>(new DateOnly(quarterYear, 1, 1), new DateOnly(quarterYear, 3, DateTime.DaysInMonth(curDate.Year, 3)));
                }

                if (quarterNumber == 2)
                {
                    return new Tuple<DateOnly, DateOnly>(new DateOnly(quarterYear, 4, 1), new DateOnly(quarterYear, 6, DateTime.DaysInMonth(curDate.Year, 6)));
                }

                if (quarterNumber == 3)
                {
                    return new Tuple<DateOnly, DateOnly>(new DateOnly(quarterYear, 7, 1), new DateOnly(quarterYear, 9, DateTime.DaysInMonth(curDate.Year, 9)));
                }

                if (quarterNumber == 4)
                {
                    return new Tuple<DateOnly, DateOnly>(new DateOnly(quarterYear, 10, 1), new DateOnly(quarterYear, 12, DateTime.DaysInMonth(curDate.Year, 12)));

                }

                return null;
            }

            // Stems are tested with Contains in this order, so text holding more than one stem
            // takes the earliest: first, then second, third, fourth.
            if (quarter.Contains("перв"))
            {
                return new Tuple<DateOnly, DateOnly>(new DateOnly(quarterYear, 1, 1), new DateOnly(quarterYear, 3, DateTime.DaysInMonth(curDate.Year, 3)));
            }

            if (quarter.Contains("втор"))
            {
                return new Tuple<DateOnly, DateOnly>(new DateOnly(quarterYear, 4, 1), new DateOnly(quarterYear, 6, DateTime.DaysInMonth(curDate.Year, 6)));
            }

            if (quarter.Contains("трет"))
            {
                return new Tuple<DateOnly, DateOnly>(new DateOnly(quarterYear, 7, 1), new DateOnly(quarterYear, 9, DateTime.DaysInMonth(curDate.Year, 9)));
            }

            if (quarter.Contains("четверт"))
            {
                return new Tuple<DateOnly, DateOnly>(new DateOnly(quarterYear, 10, 1), new DateOnly(quarterYear, 12, DateTime.DaysInMonth(curDate.Year, 12)));
            }

            return null;
        }
    }
}
