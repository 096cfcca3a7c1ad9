/*
 * Reads a lowercased Russian period phrase into a DatePeriod by trying a chain of regular
 * expressions in a fixed order: day ranges with an optional month word, day.month ranges, full
 * numeric date ranges, a month name alone, month-word ranges, quarters, and then open-ended "с"
 * start dates and "по" end dates. Most pattern blocks return as soon as their pattern matches,
 * even when they then yield null, so the order decides which reading wins. Dates are assembled as
 * text and parsed with DateOnly.TryParse; missing years and months come from the current date, and
 * where two-digit years are expanded, values below 70 become 20xx and others 19xx.
 */
using System.Text.RegularExpressions;

namespace Cyriren.Presentation.Parsers.PeriodParser
{
    internal static class WithLettersParser
    {
        /// <summary>
        /// Парсинг активности со строковым представлением даты и времени, содержащим буквы или сложный формат.
        /// </summary>
        /// <param name="inputString">Входная строка, в которой нужно распарсить дату.</param>
        public static DatePeriod? ParseDatePeriod(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return null;
            }

            // Lowercasing lets every pattern list month and quarter words in lower case only.
            inputString = inputString.ToLower();
            DateOnly periodDateBegin = default;
            DateOnly periodDateEnd = default;

            // curDate supplies missing years and months; the first pattern may replace it with the
            // first day of a named month.
            var curDate = DateTime.Now;

            // The leading [с\s*c] is a character class matching one Cyrillic с, Latin c,
            // whitespace character or asterisk, so a plain space before the first number also
            // satisfies it. The negative lookbehind rejects a number that directly follows another
            // number and separators, so in "с 01 03 по 05 03" no day range is found and the input
            // moves on to the day.month pattern.
            var regexWithDayNumberPeriod = new Regex(@"\s*[с\s*c]\s*(?<!\d[\.\s\-/]*)(?<DateFrom>\d{1,2})\s*по\s*(?<DateTo>\d{1,2})\s*(?<Month>(?:январ|феврал|март|апрел|мая|май|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)?\s*");
            var matchWithDayNumberPeriod = regexWithDayNumberPeriod.Match(inputString);

            // Once this pattern matches, the method returns, so later patterns never see the
            // input. A month named after the days, as in "с 1 по 5 марта", is read here too.
            if (matchWithDayNumberPeriod.Success)
            {
                if (matchWithDayNumberPeriod.Groups["DateFrom"].Value != "" && matchWithDayNumberPeriod.Groups["DateTo"].Value != "")
                {
                    // \d{1,2} bounds both numbers to 0–99, so parsing cannot overflow; the check
                    // below rejects only 32 and up, leaving days too large for the month to the
                    // branches further down.
                    if (int.TryParse(matchWithDayNumberPeriod.Groups["DateFrom"].Value, out int firstDate) && int.TryParse(matchWithDayNumberPeriod.Groups["DateTo"].Value, out int secondDate))
                    {
                        if (firstDate > 31 || secondDate > 31)
                        {
                            return null;
                        }

                        // A named month holds the days, or the end of a falling pair: "с 25 по 5
                        // марта" runs from 25 February.
                        if (matchWithDayNumberPeriod.Groups["Month"].Value != "")
                        {
                            curDate = new DateTime(curDate.Year, MonthWordToNumberConverter.GetMonthNumber(matchWithDayNumberPeriod.Groups["Month"].Value), 1).AddMonths(firstDate > secondDate ? -1 : 0);
                        }

                        // Without a month word curDate is still now, so the days are placed in the
                        // current month.
                        var daysInMonth = DateTime.DaysInMonth(curDate.Year, curDate.Month);

                        // In a rising pair a day beyond the month's length moves to the next month
                        // number: with April's 30 days, "с 29 по 31" gives 29 April to 31 May.
                        if (firstDate < secondDate)
                        {
                            if (firstDate <= daysInMonth)
                            {
                                DateOnly.TryParse($"{firstDate}.{curDate.Month}.{curDate.Year}", out periodDateBegin);
                            }
                            else
                            {
                                DateOnly.TryParse($"{firstDate}.{curDate.Month + 1}.{curDate.Year}", out periodDateBegin);
                            }

                            if (secondDate <= daysInMonth)
                            {
                                DateOnly.TryParse($"{secondDate}.{curDate.Month}.{curDate.Year}", out periodDateEnd);
                            }
                            else
                            {
                                DateOnly.TryParse($"{secondDate}.{curDate.Month + 1}.{curDate.Year}", out periodDateEnd);
                            }
                        }
                        else if (firstDate > secondDate)
                        {
                            DateOnly.TryParse($"{firstDate}.{curDate.Month}.{curDate.Year}", out periodDateBegin);
                            DateOnly.TryParse($"{secondDate}.{curDate.AddMonths(1).Month}.{curDate.AddMonths(1).Year}", out periodDateEnd);
                        }

                        // Equal day numbers take neither branch, so "с 5 по 5" keeps both ends
                        // default and yields null, as does any end that failed to parse.
                        if (periodDateBegin != default && periodDateEnd != default)
                        {
                            if (periodDateBegin <= periodDateEnd)
                            {
                                return new DatePeriod(periodDateBegin, periodDateEnd);
                            }

                            return null;
                        }

                        return null;
                    }

                    return null;
                }

                return null;
            }

            // Day and month pairs on both ends, such as "с 01.03 по 05.04" or "с 01 03 по 05 04";
            // no year is captured, so each "day.month" string gets whatever year DateOnly.TryParse
            // assigns to a date without one.
            var regexWithDayMonthNumberPeriod = new Regex(@"\s*[с\s*c]\s*(?<DayFrom>\d{1,2})[\.\s-/](?<MonthFrom>\d{1,2})\s*по\s*(?<DayTo>\d{1,2})[\.\s-/](?<MonthTo>\d{1,2})\s*");
            var matchWithDayMonthNumberPeriod = regexWithDayMonthNumberPeriod.Match(inputString);

            if (matchWithDayMonthNumberPeriod.Success)
            {
                if (int.TryParse(matchWithDayMonthNumberPeriod.Groups["MonthFrom"].Value, out int firstMonth) && int.TryParse(matchWithDayMonthNumberPeriod.Groups["MonthTo"].Value, out int secondMonth))
                {
                    if (DateOnly.TryParse(matchWithDayMonthNumberPeriod.Groups["DayFrom"].Value + "." + matchWithDayMonthNumberPeriod.Groups["MonthFrom"].Value, out periodDateBegin) && DateOnly.TryParse(matchWithDayMonthNumberPeriod.Groups["DayTo"].Value + "." + matchWithDayMonthNumberPeriod.Groups["MonthTo"].Value, out periodDateEnd))
                    {
                        // A falling month number is read as a turn of the year: "с 20.12 по 10.01"
                        // rebuilds the end as 10 January of the next calendar year.
                        if (firstMonth > secondMonth)
                        {
                            DateOnly.TryParse($"{matchWithDayMonthNumberPeriod.Groups["DayTo"].Value}.{matchWithDayMonthNumberPeriod.Groups["MonthTo"].Value}.{curDate.Year + 1}", out periodDateEnd);
                        }

                        if (periodDateBegin != default && periodDateEnd != default)
                        {
                            if (periodDateBegin <= periodDateEnd)
                            {
                                return new DatePeriod(periodDateBegin, periodDateEnd);
                            }

                            return null;
                        }

                        return null;
                    }

                    return null;
                }

                return null;
            }

            // Both ends need a two-digit month and a four- or two-digit year, as in "с 01.03.2024
            // по 05.03.2024"; the four-digit alternative is tried first. Year strings pass to
            // TryParse as written, so two-digit years are not expanded here.
            var regexWithMonthNumberPeriod = new Regex(@"\s*[с\s*c]\s*(?<DayFrom>\d{1,2})[\.\s-/](?<MonthFrom>\d{2})[\.\s-/](?:(?<YearFrom>\d{4})|(?<YearFrom>\d{2}))\s*по\s*(?<DayTo>\d{1,2})[\.\s-/](?<MonthTo>\d{2})[\.\s-/](?:(?<YearTo>\d{4})|(?<YearTo>\d{2}))\s*");
            var matchWithMonthNumberPeriod = regexWithMonthNumberPeriod.Match(inputString);

            if (matchWithMonthNumberPeriod.Success)
            {
                if (DateOnly.TryParse($"{matchWithMonthNumberPeriod.Groups["DayFrom"].Value}.{matchWithMonthNumberPeriod.Groups["MonthFrom"].Value}.{matchWithMonthNumberPeriod.Groups["YearFrom"].Value}", out periodDateBegin))
                {
                    if (DateOnly.TryParse($"{matchWithMonthNumberPeriod.Groups["DayTo"].Value}.{matchWithMonthNumberPeriod.Groups["MonthTo"].Value}.{matchWithMonthNumberPeriod.Groups["YearTo"].Value}", out periodDateEnd))
                    {
                        if (periodDateBegin != default && periodDateEnd != default)
                        {
                            // A start later than the end is not swapped; it yields null, here and
                            // in the other range blocks.
                            if (periodDateBegin <= periodDateEnd)
                            {
                                return new DatePeriod(periodDateBegin, periodDateEnd);
                            }

                            return null;
                        }

                        return null;
                    }
                }

                return null;
            }

            // A month name in the nominative case at the very start of the input, optionally
            // followed by a year; the ^ anchor keeps a month name inside a longer phrase such as
            // "с марта" from matching here.
            var regexWithMonthWordOnlyPeriod = new Regex(@"\s*^(?<Month>(?:январь|февраль|март|апрель|май|июнь|июль|август|сентябрь|октябрь|ноябрь|декабрь))\s*(?<Year>\d*)\s*");
            var matchWithMonthWordOnlyPeriod = regexWithMonthWordOnlyPeriod.Match(inputString);

            if (matchWithMonthWordOnlyPeriod.Success)
            {
                var monthNum = MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordOnlyPeriod.Groups["Month"].Value);

                if (matchWithMonthWordOnlyPeriod.Groups["Year"].Value != "")
                {
                    if (int.TryParse(matchWithMonthWordOnlyPeriod.Groups["Year"].Value, out int year))
                    {
                        // Two-digit years are expanded: "март 24" gives 2024 and "март 85" gives
                        // 1985.
                        if (matchWithMonthWordOnlyPeriod.Groups["Year"].Value.Length == 2)
                        {
                            year = year < 70 ? year + 2000 : year + 1900;
                        }

                        // The end string uses the month's last day, 29 for "февраль 2024".
                        if (DateOnly.TryParse($"{year}.{monthNum}.{1}", out periodDateBegin))
                        {
                            if (DateOnly.TryParse($"{year}.{monthNum}.{DateTime.DaysInMonth(year, monthNum)}", out periodDateEnd))
                            {
                                if (periodDateBegin != default && periodDateEnd != default)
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

                        return null;
                    }
                }
                else
                {
                    // Without a year the whole month of the current year is built directly, with
                    // no string parsing.
                    return new DatePeriod(new DateOnly(curDate.Year, monthNum, 1), new DateOnly(curDate.Year, monthNum, DateTime.DaysInMonth(curDate.Year, monthNum)));
                }    
            }

            // Ranges with a month word on both ends, each with an optional day and year, as in "с
            // марта по май" or "с 1 марта 2024 по 5 апреля 2024". The stems with \w* accept any
            // case ending, the \w* after each year absorbs a following word, and the filler
            // between the ends is a run of separator characters including spaces, hyphens, slashes
            // and the letters of "по".
            var regexWithMonthWordPeriod = new Regex(@"\s*[с\s*c]\s*(?<DayFrom>\d*)\s*(?<MonthWordFrom>(январ|феврал|март|апрел|мая|май|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)\s*(?<YearFrom>\d{4}|\d{2}|\d{0})\s*\w*\s*[\(по\)-/\s]*\s*(?<DayTo>\d*)\s*(?<MonthWordTo>(январ|феврал|март|апрел|мая|май|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)\s*(?<YearTo>(\d{4}|\d{2}|\d{0}|))\s*\w*\s*");
            var matchWithMonthWordPeriod = regexWithMonthWordPeriod.Match(inputString);

            if (matchWithMonthWordPeriod.Success)
            {
                var monthNumberFrom = MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value);
                var monthNumberTo = MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value);

                // When either end carries a year, the end without one falls back to the current
                // year and no year wrap is applied.
                if (matchWithMonthWordPeriod.Groups["YearFrom"].Value != "" || matchWithMonthWordPeriod.Groups["YearTo"].Value != "")
                {
                    if (matchWithMonthWordPeriod.Groups["YearFrom"].Value != "")
                    {
                        // A missing start day means the 1st: "с марта 2024 по …" starts on 1 March
                        // 2024.
                        if (matchWithMonthWordPeriod.Groups["DayFrom"].Value == "")
                        {
                            DateOnly.TryParse($"{1}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value)}.{matchWithMonthWordPeriod.Groups["YearFrom"].Value}", out periodDateBegin);
                        }
                        else
                        {
                            DateOnly.TryParse($"{matchWithMonthWordPeriod.Groups["DayFrom"].Value}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value)}.{matchWithMonthWordPeriod.Groups["YearFrom"].Value}", out periodDateBegin);
                        }
                    }
                    else
                    {
                        if (matchWithMonthWordPeriod.Groups["DayFrom"].Value == "")
                        {
                            DateOnly.TryParse($"{1}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value)}.{curDate.Year}", out periodDateBegin);
                        }
                        else
                        {
                            DateOnly.TryParse($"{matchWithMonthWordPeriod.Groups["DayFrom"].Value}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value)}.{curDate.Year}", out periodDateBegin);
                        }
                    }

                    if (matchWithMonthWordPeriod.Groups["YearTo"].Value != "")
                    {
                        // An end with a year but no day runs to the month's last day; a two-digit
                        // year is expanded first so DaysInMonth gets a full year, e.g. "с января
                        // по февраль 24" builds the end as 29.2.2024.
                        if (matchWithMonthWordPeriod.Groups["DayTo"].Value == "")
                        {
                            if (int.TryParse(matchWithMonthWordPeriod.Groups["YearTo"].Value, out int year))
                            {
                                if (matchWithMonthWordPeriod.Groups["YearTo"].Value.Length == 2)
                                {
                                    year = year < 70 ? year + 2000 : year + 1900;
                                }
                            }
                            var daysInMonth = DateTime.DaysInMonth(year, monthNumberTo);
                            DateOnly.TryParse($"{daysInMonth}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value)}.{year}", out periodDateEnd);
                        }
                        else
                        {
                            // With an explicit end day the year text goes to TryParse as written.
                            DateOnly.TryParse($"{matchWithMonthWordPeriod.Groups["DayTo"].Value}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value)}.{matchWithMonthWordPeriod.Groups["YearTo"].Value}", out periodDateEnd);
                        }
                    }
                    else
                    {
                        if (matchWithMonthWordPeriod.Groups["DayTo"].Value == "")
                        {
                            var daysInMonth = DateTime.DaysInMonth(curDate.Year, monthNumberTo);
                            DateOnly.TryParse($"{daysInMonth}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value)}.{curDate.Year}", out periodDateEnd);
                        }
                        else
                        {
                            DateOnly.TryParse($"{matchWithMonthWordPeriod.Groups["DayTo"].Value}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value)}.{curDate.Year}", out periodDateEnd);
                        }
                    }
                }
                else
                {
                    // No year on either end: ordered months, and equal months too, stay in the
                    // current year, e.g. "с марта по май" builds 1 March to 31 May.
                    if (monthNumberFrom <= monthNumberTo)
                    {
                        if (matchWithMonthWordPeriod.Groups["DayFrom"].Value == "")
                        {
                            DateOnly.TryParse($"{1}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value)}.{curDate.Year}", out periodDateBegin);
                        }
                        else
                        {
                            DateOnly.TryParse($"{matchWithMonthWordPeriod.Groups["DayFrom"].Value}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value)}.{curDate.Year}", out periodDateBegin);
                        }

                        if (matchWithMonthWordPeriod.Groups["DayTo"].Value == "")
                        {
                            var daysInMonth = DateTime.DaysInMonth(curDate.Year, monthNumberTo);
                            DateOnly.TryParse($"{daysInMonth}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value)}.{curDate.Year}", out periodDateEnd);
                        }
                        else
                        {
                            DateOnly.TryParse($"{matchWithMonthWordPeriod.Groups["DayTo"].Value}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value)}.{curDate.Year}", out periodDateEnd);
                        }
                    }
                    else if (monthNumberFrom > monthNumberTo)
                    {
                        if (matchWithMonthWordPeriod.Groups["DayFrom"].Value == "")
                        {
                            DateOnly.TryParse($"{1}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value)}.{curDate.Year}", out periodDateBegin);
                        }
                        else
                        {
                            DateOnly.TryParse($"{matchWithMonthWordPeriod.Groups["DayFrom"].Value}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordFrom"].Value)}.{curDate.Year}", out periodDateBegin);
                        }

                        if (matchWithMonthWordPeriod.Groups["DayTo"].Value == "")
                        {
                            var daysInMonth = DateTime.DaysInMonth(curDate.Year + 1, monthNumberTo);
                            DateOnly.TryParse($"{daysInMonth}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value)}.{curDate.Year + 1}", out periodDateEnd);
                        }
                        else
                        {
                            DateOnly.TryParse($"{matchWithMonthWordPeriod.Groups["DayTo"].Value}.{MonthWordToNumberConverter.GetMonthNumber(matchWithMonthWordPeriod.Groups["MonthWordTo"].Value)}.{curDate.Year + 1}", out periodDateEnd);
                        }
                    }
                }

                // An end that failed to parse stays default and yields null; once this pattern
                // matched, later patterns are not tried.
                if (periodDateBegin != default && periodDateEnd != default)
                {
                    if (periodDateBegin <= periodDateEnd)
                    {
                        return new DatePeriod(periodDateBegin, periodDateEnd);
                    }

                    return null;
                }

                return null;
            }

            // A quarter phrase such as "2 квартал 2024" or "второй квартал"; \w* also takes
            // digits, so one group holds either form. Unlike the blocks above, this one falls
            // through to the later patterns when the converter returns null.
            var regexWithQPeriod = new Regex(@"\s*(?<QuarterNumber>(?:\w*|\d*))\s*квартал\s*(?<QuarterYear>\d*)\s*");
            var matchWithQPeriod = regexWithQPeriod.Match(inputString);

            if (matchWithQPeriod.Success)
            {
                // A bare "квартал" with neither number nor year gives null at once.
                if (matchWithQPeriod.Groups["QuarterNumber"].Value == "" && matchWithQPeriod.Groups["QuarterYear"].Value == "")
                {
                    return null;
                }
                else if (matchWithQPeriod.Groups["QuarterYear"].Value != "")
                {
                    if (int.TryParse(matchWithQPeriod.Groups["QuarterYear"].Value, out int year))
                    {
                        // A two-digit year is expanded and turned back into a string for the
                        // converter: "3 квартал 24" gives 2024, so 1 July to 30 September 2024.
                        if (matchWithQPeriod.Groups["QuarterYear"].Value.Length == 2)
                        {
                            year = year < 70 ? year + 2000 : year + 1900;
                        }
                    }
                    var qPeriod = QuarterToPeriodConverter.GetQuarterPeriod(matchWithQPeriod.Groups["QuarterNumber"].Value, year.ToString());

                    if (qPeriod != null)
                    {
                        return new DatePeriod(qPeriod.Item1, qPeriod.Item2);
                    }
                }
                else
                {
                    // With no year the converter falls back to the current year.
                    var qPeriod = QuarterToPeriodConverter.GetQuarterPeriod(matchWithQPeriod.Groups["QuarterNumber"].Value, null);

                    if (qPeriod != null)
                    {
                        return new DatePeriod(qPeriod.Item1, qPeriod.Item2);
                    }
                }
            }

            // Open start: "с" followed by one full numeric date, with the end left null. In this
            // pattern and the next the class is just [сc], so a plain space no longer stands in
            // for the preposition.
            var regexFromOnePeriodMonthFigure = new Regex(@"\s*[сc]\s*(?<DayFrom>\d{1,2})[\.\s-/](?<MonthFrom>\d{2})[\.\s-/](?:(?<YearFrom>\d{4})|(?<YearFrom>\d{2}))\s*");
            var matchFromOnePeriod = regexFromOnePeriodMonthFigure.Match(inputString);

            if (matchFromOnePeriod.Success)
            {
                if (DateOnly.TryParse($"{matchFromOnePeriod.Groups["DayFrom"].Value}.{matchFromOnePeriod.Groups["MonthFrom"]}.{matchFromOnePeriod.Groups["YearFrom"]}", out periodDateBegin))
                {
                    if (periodDateBegin != default)
                    {
                        return new DatePeriod(periodDateBegin, null);
                    }

                    return null;
                }
            }

            // Open start with a month word, as in "с 5 марта 2024". The month word goes into the
            // TryParse string as written, so the result depends on the current culture accepting
            // that month name; when parsing fails, the "по" patterns below still get the input.
            var regexFromOnePeriodMonthWord = new Regex(@"\s*[сc]\s*(?<DayFrom>\d{1,2})\s*\w*\s*(?<MonthFrom>(?:январ|феврал|март|апрел|ма|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)\s*(?<YearFrom>\d*)\s*\w*\s*");
            var matchFromOneWordMonth = regexFromOnePeriodMonthWord.Match(inputString);

            if (matchFromOneWordMonth.Success)
            {
                if (!matchFromOneWordMonth.Groups["YearFrom"].Value.IsNullOrEmpty())
                {
                    if (DateOnly.TryParse($"{matchFromOneWordMonth.Groups["DayFrom"].Value}.{matchFromOneWordMonth.Groups["MonthFrom"]}.{matchFromOneWordMonth.Groups["YearFrom"]}", out periodDateBegin))
                    {
                        if (periodDateBegin != default)
                        {
                            return new DatePeriod(periodDateBegin, null);
                        }

                        return null;
                    }
                }
                else
                {
                    if (DateOnly.TryParse($"{matchFromOneWordMonth.Groups["DayFrom"].Value}.{matchFromOneWordMonth.Groups["MonthFrom"]}.{curDate.Year}", out periodDateBegin))
                    {
                        if (periodDateBegin != default)
                        {
                            return new DatePeriod(periodDateBegin, null);
                        }

                        return null;
                    }
                }
            }

            // Open end: "по" followed by one full numeric date, with the start left null.
            var regexToOnePeriodMonthFigure = new Regex(@"\s*по\s*(?<DayTo>\d{1,2})[\.\s-/](?<MonthTo>\d{2})[\.\s-/](?:(?<YearTo>\d{4})|(?<YearTo>\d{2}))\s*");
            var matchToOnePeriod = regexToOnePeriodMonthFigure.Match(inputString);

            if (matchToOnePeriod.Success)
            {
                if (!matchToOnePeriod.Groups["YearTo"].Value.IsNullOrEmpty())
                {
                    if (DateOnly.TryParse($"{matchToOnePeriod.Groups["DayTo"].Value}.{matchToOnePeriod.Groups["MonthTo"].Value}.{matchToOnePeriod.Groups["YearTo"].Value}", out periodDateEnd))
                    {
                        if (periodDateEnd != default)
                        {
                            return new DatePeriod(null, periodDateEnd);
                        }

                        return null;
                    }
                }
                else
                {
                    if (DateOnly.TryParse($"{matchToOnePeriod.Groups["DayTo"].Value}.{matchToOnePeriod.Groups["MonthTo"].Value}.{curDate.Year}", out periodDateEnd))
                    {
                        if (periodDateEnd != default)
                        {
                            return new DatePeriod(null, periodDateEnd);
                        }

                        return null;
                    }
                }
            }

            // Open end with a month word, as in "по 10 мая"; with no year the current year is
            // appended. As in the start form, the month word reaches TryParse as written.
            var regexToOnePeriodMonthWord = new Regex(@"\s*по\s*(?<DayTo>\d{1,2})\s*\w*\s*(?<MonthTo>(?:январ|феврал|март|апрел|ма|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)\s*(?<YearTo>\d*)\s*\w*\s*");
            var matchToOneWordMonth = regexToOnePeriodMonthWord.Match(inputString);

            if (matchToOneWordMonth.Success)
            {
                if (!matchToOneWordMonth.Groups["YearTo"].Value.IsNullOrEmpty())
                {
                    if (DateOnly.TryParse($"{matchToOneWordMonth.Groups["DayTo"].Value}.{matchToOneWordMonth.Groups["MonthTo"].Value}.{matchToOneWordMonth.Groups["YearTo"].Value}", out periodDateEnd))
                    {
                        if (periodDateEnd != default)
                        {
                            return new DatePeriod(null, periodDateEnd);
                        }

                        return null;
                    }
                }
                else
                {
                    if (DateOnly.TryParse($"{matchToOneWordMonth.Groups["DayTo"].Value}.{matchToOneWordMonth.Groups["MonthTo"].Value}.{curDate.Year}", out periodDateEnd))
                    {
                        if (periodDateEnd != default)
                        {
                            return new DatePeriod(null, periodDateEnd);
                        }

                        return null;
                    }
                }
            }

            // Input that matches no pattern, or whose fall-through patterns all failed to parse,
            // yields null.
            return null;
        }
    }
}
