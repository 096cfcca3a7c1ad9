/*
 * Turns a two-part numeric date string into a DatePeriod, or null when no valid period can be
 * built. The lowercased input is split on punctuation delimiters or, when none is present, on runs
 * of spaces. One- or two-digit parts are first read as days of the current month and year;
 * otherwise both parts are parsed as full dates by DateOnly.TryParse under the current culture. A
 * period comes back only when both ends parse and the start is not after the end.
 */
using System.Text.RegularExpressions;

namespace Cyriren.Presentation.Parsers.PeriodParser
{
    internal static class OnlyDigitsParser
    {
        /// <summary>
        /// If the input holds any of these characters, all spaces are stripped and only these
        /// characters separate parts, so "1 / 2" splits like "1/2".
        /// </summary>
        static char[] NonSpaceDelimiters { get; } = ['-', '/', '|', '\\', ','];

        /// <summary>
        /// Парсинг строки, содержащей цифры, дату и время.
        /// </summary>
        /// <param name="inputString">Входная строка, в которой нужно распарсить дату.</param>
        public static DatePeriod? ParseDatePeriod(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return null;
            }

            inputString = inputString.ToLower();
            DateOnly periodDateBegin = default;
            DateOnly periodDateEnd = default;

            var curDate = DateTime.Now;

            List<string> dates;
            if (NonSpaceDelimiters.Any(d => inputString.Contains(d)))
            {
                inputString = inputString.Replace(" ", "");
                dates = inputString.Split(NonSpaceDelimiters).ToList();

                // Dates written with inner delimiters are rejoined into two halves when both halves parse.
                if (dates.Count > 2 && dates.Count % 2 == 0)
                {
                    // Offset of the delimiter between the halves: for "1/2/2024-5/2/2024" the six
                    // parts give (1+1)+(1+1)+(4+1)-1 = 8, the index of '-', so the halves are
                    // "1/2/2024" and "5/2/2024". If either half fails to parse, the split parts
                    // are kept.
                    var splitAt = dates.Take(dates.Count / 2).Sum(d => d.Length + 1) - 1;
                    var firstDate = inputString.Substring(0, splitAt);
                    var secondDate = inputString.Substring(splitAt + 1);
                    if (DateOnly.TryParse(firstDate, out _) && DateOnly.TryParse(secondDate, out _))
                    {
                        dates = new List<string> { firstDate, secondDate };
                    }
                }
            }
            else
            {
                inputString = inputString.Trim();
                inputString = Regex.Replace(inputString, @" {2,}", " ");
                dates = inputString.Split(' ').ToList();
            }

            if (dates.Count < 2)
            {
                return null;
            }

            if (dates[0] == "0" || dates[1] == "0")
            {
                return null;
            }

            // Short parts are days of the current month and year: "5 12" gives the 5th to the
            // 12th. If only one part is short, the other end stays default, this block falls
            // through and both parts are parsed again as full dates below.
            if (dates[0].Length <= 2 || dates[1].Length <= 2)
            {
                if (dates[0].Length <= 2)
                {
                    if (dates[0].Length == 2 || dates[0].Length == 1)
                    {
                        DateOnly.TryParse($"{dates[0]}.{curDate.Month}.{curDate.Year}", out periodDateBegin);
                    }
                }

                if (dates[1].Length <= 2)
                {
                    if (dates[1].Length == 2 || dates[1].Length == 1)
                    {
                        DateOnly.TryParse($"{dates[1]}.{curDate.Month}.{curDate.Year}", out periodDateEnd);
                    }
                }

                if (periodDateBegin != default && periodDateEnd != default)
                {
                    if (periodDateBegin <= periodDateEnd)
                    {
                        return new DatePeriod(periodDateBegin, periodDateEnd);
                    }

                    return null;
                }
            }

            if (DateOnly.TryParse(dates[0], out periodDateBegin) && DateOnly.TryParse(dates[1], out periodDateEnd))
            {
                if (periodDateBegin <= periodDateEnd)
                {
                    return new DatePeriod(periodDateBegin, periodDateEnd);
                }

                return null;
            }

            return null;
        }
    }
}
