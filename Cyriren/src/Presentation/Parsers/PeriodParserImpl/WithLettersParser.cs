/*
 * Turns a free-text Russian period phrase into a Period by trying a fixed sequence of regular
 * expressions over the lower-cased input. The sequence runs from two-date ranges through month
 * names and quarters to single open-ended dates. When a section matches, it usually returns at
 * once, either a Period or null, so the order of sections decides which reading wins when several
 * patterns could fit; a few sections fall through to the next one when their parse fails. The
 * locals firstResult and lastResult serve as out targets of DateTime.TryParse across all sections,
 * and a value still at default counts as a failure. Dates without a year are placed relative to
 * DateTime.Now, so results change with the current date.
 */
using System.Text.RegularExpressions;

namespace Cyriren.Presentation.Parsers.PeriodParserImpl;

internal static class WithLettersParser
{
    /// <summary>
    /// Returns null for empty input, for a matched pattern whose dates don't parse or run
    /// backwards, and when nothing matches; a Period with one null side comes from the lone 'с' or
    /// 'по' forms near the end.
    /// </summary>
    public static Period? ParseDatePeriod(string? inputString)
    {
        if (string.IsNullOrEmpty(inputString))
        {
            return null;
        }

        // Lower-casing is needed because the month alternations and the 'по' and 'квартал'
        // literals are lowercase and the patterns are case-sensitive; ToLower uses the current
        // culture.
        inputString = inputString.ToLower();

        // Both start at default(DateTime), and a failed TryParse also writes default, so the later
        // "!= default" checks catch both an unset and an unparsed side.
        var firstResult = new DateTime();
        var lastResult = new DateTime();

        #region Анализ строки на предложения вида 'с(c) dd по dd'

        // c 01 по 01, с(c) 01 по 01 (год не указан)
        Regex rxFromFormat15 = new(@"\s*[с\s*c]\s*(?<!\d[\.\s\-/]*)(?<DateFrom>\d{1,2})\s*по\s*(?<DateTo>\d{1,2})\s*(?<Month>(?:январ|феврал|март|апрел|мая|май|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)?\s*");
        // The lookbehind rejects a day preceded by a digit and a separator, so in '01 12 по 10'
        // the 12 is not taken as a lone day; an optional month word after the second day replaces
        // the current month.
        Match regexFormatOk15 = rxFromFormat15.Match(inputString);
        if (regexFormatOk15.Success == true)
        {
            if (regexFormatOk15.Groups["DateFrom"].Value != "" && regexFormatOk15.Groups["DateTo"].Value != "")
            {
                if (Int32.TryParse(regexFormatOk15.Groups["DateFrom"].Value, out int dateFrom) &&
                    Int32.TryParse(regexFormatOk15.Groups["DateTo"].Value, out int dateTo))
                {
                    //Если дата больше 31 - ошибка введенной даты 
                    if (dateFrom > 31 || dateTo > 31)
                    {
                        return null;
                    }

                    // A named month holds the days, or the end of a falling pair: "с 25 по 5 марта"
                    // runs from 25 February.
                    var now = regexFormatOk15.Groups["Month"].Value == "" ? DateTime.Now
                        : new DateTime(DateTime.Now.Year, MonthWordToNumberConverter.GetMonthNumber(regexFormatOk15.Groups["Month"].Value), 1).AddMonths(dateFrom > dateTo ? -1 : 0);

                    //Берем количество дней в установленом месяце текущего года для обработки в дальнейшем случаев сегодняшняя дата < введенная дата
                    int daysInMonthNow = DateTime.DaysInMonth(now.Year, now.Month);

                    //Определение дат если dateFrom i dateTo в одном календарном месяце
                    if (dateFrom < dateTo)
                    {
                        //Определение периода начала 
                        //если установленная дата < последний день последнего месяца, принимаем what date(в этом же месяце)
                        if (dateFrom <= daysInMonthNow)
                        {
                            // The date text is built as day.month.year, so it parses only where
                            // the current culture reads that order; a failed parse leaves
                            // firstResult at default.
                            DateTime.TryParse($"{dateFrom}.{now.Month}.{now.Year}", out firstResult);
                        }
                        //если вышли за кол-во дней месяца, переходим на следующий месяц
                        else
                        {
                            // Example: with now in February 2023 (28 days), 'с 29 по 30' exceeds
                            // the month, so both days move to March: 29.3.2023 to 30.3.2023.
                            DateTime.TryParse($"{dateFrom}.{now.Month + 1}.{now.Year}", out firstResult);
                        }

                        //Определение периода конца
                        //если установленная дата < последний день последнего месяца, принимаем what date(в этом же месяце)
                        if (dateTo <= daysInMonthNow)
                        {
                            DateTime.TryParse($"{dateTo}.{now.Month}.{now.Year}", out lastResult);

                        }
                        //если вышли за кол-во дней месяца, переходим на следующий месяц
                        else
                        {
                            DateTime.TryParse($"{dateTo}.{now.Month + 1}.{now.Year}", out lastResult);
                        }
                    }

                    //Определение дат если dateFrom i dateTo в разных календарных месяцах
                    if (dateFrom > dateTo)
                    {
                        // A falling pair means the end day lies in the month after now's month.
                        DateTime.TryParse($"{dateFrom}.{now.Month}.{now.Year}", out firstResult);

                        // AddMonths also rolls the year: 'с 28 по 3' in December 2023 gives
                        // 28.12.2023 to 3.1.2024.
                        DateTime.TryParse($"{dateTo}.{now.AddMonths(1).Month}.{now.AddMonths(1).Year}", out lastResult);
                    }

                    // A side still at default, from a failed TryParse or from no branch having
                    // run, leads to the null below.
                    if (firstResult != default && lastResult != default)
                    {
                        // A reversed range is rejected rather than swapped, here and in every
                        // range section below.
                        if (firstResult > lastResult)
                        {
                            return null;
                        }

                        return new Period(firstResult, lastResult);
                    }

                    return null;
                }

                return null;
            }

            return null;
        }


        // 01.12. по 10.12., с 01.12. по 10.12.
        Regex rxFromFormat9 = new(@"\s*[с\s*c]\s*(?<DayFrom>\d{1,2})[\.\s-/](?<MonthFrom>\d{1,2})\s*по\s*(?<DayTo>\d{1,2})[\.\s-/](?<MonthTo>\d{1,2})\s*");
        // Day.month pairs without a year; DateTime.TryParse on text such as '20.12' fills in the
        // current year.
        Match regexFormatOk9 = rxFromFormat9.Match(inputString);

        if (regexFormatOk9.Success == true)
        {

            if (Int32.TryParse(regexFormatOk9.Groups["MonthFrom"].Value, out int monthFrom) &&
                Int32.TryParse(regexFormatOk9.Groups["MonthTo"].Value, out int monthTo))
            {
                if (DateTime.TryParse(regexFormatOk9.Groups["DayFrom"].Value + "." + regexFormatOk9.Groups["MonthFrom"].Value, out firstResult) &&
                    DateTime.TryParse(regexFormatOk9.Groups["DayTo"].Value + "." + regexFormatOk9.Groups["MonthTo"].Value, out lastResult))
                {
                    // Example: 'с 20.12 по 10.01' gives 20.12 of this year and, since 12 > 1, the
                    // end is re-parsed with next year as 10.01 of the following year.
                    if (monthFrom > monthTo)
                    {
                        DateTime.TryParse(regexFormatOk9.Groups["DayTo"].Value + "." + regexFormatOk9.Groups["MonthTo"].Value + "." + (DateTime.Now.Year + 1), out lastResult);
                    }

                    if (firstResult != default && lastResult != default)
                    {
                        if (firstResult > lastResult)
                        {
                            return null;
                        }

                        return new Period(firstResult, lastResult);
                    }

                    return null;
                }

                return null;
            }

            return null;
        }


        // 01.12.2018 по 10.12.2018, с 01.12.18 по 10.12.18
        Regex rxFromFormat7 = new(@"\s*[с\s*c]\s*(?<DayFrom>\d{1,2})[\.\s-/](?<MonthFrom>\d{2})[\.\s-/](?:(?<YearFrom>\d{4})|(?<YearFrom>\d{2}))\s*по\s*(?<DayTo>\d{1,2})[\.\s-/](?<MonthTo>\d{2})[\.\s-/](?:(?<YearTo>\d{4})|(?<YearTo>\d{2}))\s*");
        // Full dates on both sides. YearFrom and YearTo each sit on two alternatives, so a four-
        // or two-digit year fills the same group. TryParse then widens a two-digit year by the
        // culture's calendar rules.
        Match regexFormatOk7 = rxFromFormat7.Match(inputString);
        if (regexFormatOk7.Success == true)
        {

            if (DateTime.TryParse(regexFormatOk7.Groups["DayFrom"].Value + "." + regexFormatOk7.Groups["MonthFrom"].Value + "." + regexFormatOk7.Groups["YearFrom"].Value, out firstResult) &&
                DateTime.TryParse(regexFormatOk7.Groups["DayTo"].Value + "." + regexFormatOk7.Groups["MonthTo"].Value + "." + regexFormatOk7.Groups["YearTo"].Value, out lastResult))
            {
                if (firstResult != default && lastResult != default)
                {
                    if (firstResult > lastResult)
                    {
                        return null;
                    }

                    return new Period(firstResult, lastResult);
                }

                return null;
            }
            return null;
        }

        #endregion

        #region Анализ строки на предложения вида 'c(с) (dd) Месяц (yyyy|yy|) (по) (dd) Месяц (yyyy|yy|)' 

        // январь 2018, октябрь (год не указан)
        Regex rxFromFormat12 = new(@"\s*^(?<Month>(?:январь|февраль|март|апрель|май|июнь|июль|август|сентябрь|октябрь|ноябрь|декабрь))\s*(?<Year>\d*)\s*");
        // Only a nominative month name at the very start of the input, optionally followed by year
        // digits, selects a whole month.
        Match regexFormatOk12 = rxFromFormat12.Match(inputString);
        if (regexFormatOk12.Success)
        {
            int month = MonthWordToNumberConverter.GetMonthNumber(regexFormatOk12.Groups["Month"].Value);

            // With no year the else branch returns the whole month of the current year directly.
            if (regexFormatOk12.Groups["Year"].Value != "")
            {
                // If the digits don't fit an int, this section is skipped and the next pattern is
                // tried.
                if (Int32.TryParse(regexFormatOk12.Groups["Year"].Value, out int year))
                {
                    //Если формат год 2 цифры - преобразуем дату в 4 цифры
                    if (regexFormatOk12.Groups["Year"].Value.Length == 2)
                    {

                        // Example: '18' becomes 2018 and '85' becomes 1985; the cut-off is 70.
                        year = year < 70 ? year + 2000 : year + 1900;
                    }

                    // The text is year.month.day, and the end uses DaysInMonth: January 2018 runs
                    // from 2018.1.1 to 2018.1.31. A failure of either parse reaches the null
                    // further down.
                    if (DateTime.TryParse($"{year}.{month}.1", out firstResult))
                    {
                        if (DateTime.TryParse($"{year}.{month}.{DateTime.DaysInMonth(year, month)}", out lastResult))
                        {
                            if (firstResult != default && lastResult != default)
                            {
                                if (firstResult > lastResult)
                                {
                                    return null;
                                }

                                return new Period(firstResult, lastResult);
                            }

                            return null;
                        }
                    }

                    return null;
                }
            }
            else
            {
                // DaysInMonth for the current year gives February 28 or 29 days as the year
                // requires.
                return new Period(new DateTime(DateTime.Now.Year, month, 1),
                                  new DateTime(DateTime.Now.Year, month, DateTime.DaysInMonth(DateTime.Now.Year, month)));
            }
        }

        // 10(с) февраля(,) 2018 (и) 1 марта 2018, с 10 февраля, 2018 по 1 марта, 2018 (год не указан)
        Regex rxFromFormat11 = new(@"\s*[с\s*c]\s*(?<DayFrom>\d*)\s*(?<MonthWordFrom>(январ|феврал|март|апрел|мая|май|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)\s*" +
                                           @"(?<YearFrom>\d{4}|\d{2}|\d{0})\s*\w*\s*" +
                                           //Может присутствовать выражение на нескольких языках, минимальное регулирование 
                                           //(но при такой записи можно использовать любой символ - "- . по , /")
                                           @"[\(по\)-/\s]*\s*" +
                                           @"(?<DayTo>\d*)\s*(?<MonthWordTo>(январ|феврал|март|апрел|мая|май|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)\s*(?<YearTo>(\d{4}|\d{2}|\d{0}|))\s*\w*\s*");

        // Two month words, each with an optional day before it and an optional year after it. They
        // are joined by any run of characters from the separator class, which includes 'по',
        // dashes, slashes and spaces.
        Match regexFormatOk11 = rxFromFormat11.Match(inputString);
        if (regexFormatOk11.Success == true)
        {

            // monthFrom and monthTo decide the year rollover only in the branch where no year is
            // written.
            int monthFrom = MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value);
            int monthTo = MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value);

            // If either side names a year, each side is dated on its own. A side without a year
            // takes the current year, and no rollover is applied.
            if (regexFormatOk11.Groups["YearFrom"].Value != "" || regexFormatOk11.Groups["YearTo"].Value != "")
            {
                if (regexFormatOk11.Groups["YearFrom"].Value != "")
                {
                    // A missing start day defaults to the 1st of the month.
                    if (regexFormatOk11.Groups["DayFrom"].Value == "")
                    {
                        DateTime.TryParse(
                        $"{1}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value)}.{regexFormatOk11.Groups["YearFrom"].Value}", out firstResult);
                    }
                    else
                    {
                        DateTime.TryParse($"{regexFormatOk11.Groups["DayFrom"].Value}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value)}.{regexFormatOk11.Groups["YearFrom"].Value}", out firstResult);
                    }
                }
                else
                {
                    // With only the end year written, the start falls into the current year.
                    if (regexFormatOk11.Groups["DayFrom"].Value == "")
                    {
                        DateTime.TryParse($"1.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value)}.{DateTime.Now.Year}", out firstResult);
                    }
                    else
                    {
                        DateTime.TryParse($"{regexFormatOk11.Groups["DayFrom"].Value}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value)}.{DateTime.Now.Year}", out firstResult);
                    }
                }

                if (regexFormatOk11.Groups["YearTo"].Value != "")
                {
                    if (regexFormatOk11.Groups["DayTo"].Value == "")
                    {
                        // With no end day the end is the month's last day, so the year is first
                        // widened to four digits for DaysInMonth: '20' becomes 2020. If the year
                        // doesn't fit an int, lastResult stays default.
                        if (Int32.TryParse(regexFormatOk11.Groups["YearTo"].Value, out int year))
                        {
                            if (regexFormatOk11.Groups["YearTo"].Value.Length == 2)
                            {
                                year = year < 70 ? year + 2000 : year + 1900;
                            }

                            int day = DateTime.DaysInMonth(year, monthTo);

                            DateTime.TryParse($"{day}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value)}.{year}", out lastResult);
                        }
                    }
                    else
                    {
                        // With an end day the raw year text goes to TryParse, which applies its
                        // own two-digit rule.
                        DateTime.TryParse($"{regexFormatOk11.Groups["DayTo"].Value}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value)}.{regexFormatOk11.Groups["YearTo"].Value}", out lastResult);
                    }
                }
                else
                {
                    // No end year: the end is placed in the current year, on its given day or the
                    // month's last day.
                    if (regexFormatOk11.Groups["DayTo"].Value == "")
                    {
                        int day = DateTime.DaysInMonth(DateTime.Now.Year, monthTo);

                        DateTime.TryParse($"{day}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value)}.{DateTime.Now.Year}", out lastResult);
                    }
                    else
                    {
                        DateTime.TryParse($"{regexFormatOk11.Groups["DayTo"].Value}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value)}.{DateTime.Now.Year}", out lastResult);
                    }
                }
            }
            else
            {
                //если месяц firstMonth до января (меньше или равно) месяцу lastMonth, то данные месяцы находятся в одном календарном году
                if (monthFrom <= monthTo)
                {
                    // With no years, months in order stay in the current year: 'с февраля по март'
                    // gives 1 February to 31 March.
                    if (regexFormatOk11.Groups["DayFrom"].Value == "")
                    {
                        DateTime.TryParse($"{1}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value)}.{DateTime.Now.Year}", out firstResult);
                    }
                    else
                    {
                        DateTime.TryParse($"{regexFormatOk11.Groups["DayFrom"].Value}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value)}.{DateTime.Now.Year}", out firstResult);
                    }

                    if (regexFormatOk11.Groups["DayTo"].Value == "")
                    {
                        int day = DateTime.DaysInMonth(DateTime.Now.Year, monthTo);

                        DateTime.TryParse($"{day}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value)}.{DateTime.Now.Year}", out lastResult);
                    }
                    else
                    {
                        DateTime.TryParse($"{regexFormatOk11.Groups["DayTo"].Value}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value)}.{DateTime.Now.Year}", out lastResult);
                    }
                }
                //если месяц firstMonth после декабря (больше) месяца lastMonth, то данные месяцы находятся в разных календарных годах
                else if (monthFrom > monthTo)
                {
                    // A falling month pair starts in the current year and ends in the next.
                    if (regexFormatOk11.Groups["DayFrom"].Value == "")
                    {
                        DateTime.TryParse($"{1}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value)}.{DateTime.Now.Year}", out firstResult);
                    }
                    else
                    {
                        DateTime.TryParse($"{regexFormatOk11.Groups["DayFrom"].Value}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordFrom"].Value)}.{DateTime.Now.Year}", out firstResult);
                    }

                    if (regexFormatOk11.Groups["DayTo"].Value == "")
                    {
                        // DaysInMonth is taken for next year, so 'с ноября по февраль' in 2023
                        // ends on 29.2.2024.
                        var DayToMonth = DateTime.DaysInMonth(DateTime.Now.Year + 1, monthTo);

                        DateTime.TryParse($"{DayToMonth}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value)}.{DateTime.Now.Year + 1}", out lastResult);
                    }
                    else
                    {
                        DateTime.TryParse($"{regexFormatOk11.Groups["DayTo"].Value}.{MonthWordToNumberConverter.GetMonthNumber(regexFormatOk11.Groups["MonthWordTo"].Value)}.{DateTime.Now.Year + 1}", out lastResult);
                    }
                }
            }

            // This single check covers every branch above, so any unparsed side ends in null.
            if (firstResult != default && lastResult != default)
            {
                if (firstResult > lastResult)
                {
                    return null;
                }

                return new Period(firstResult, lastResult);
            }

            return null;
        }
        #endregion 

        #region Анализ строки на квартал 
        // Takes the word or number before 'квартал' as the quarter and the digits after it as the
        // year. How the quarter word is read is left to QuarterToPeriodConverter.
        Regex rxFromFormat10 = new(@"\s*(?<QuraterNumber>(?:\w*|\d*))\s*квартал\s*(?<QuraterYear>\d*)\s*");

        Match regexFormat10 = rxFromFormat10.Match(inputString);

        if (regexFormat10.Success)
        {
            // 'квартал' with nothing around it has nothing to resolve.
            if (regexFormat10.Groups["QuraterNumber"].Value == "" && regexFormat10.Groups["QuraterYear"].Value == "")
            {
                return null;
            }

            if (regexFormat10.Groups["QuraterYear"].Value != "")
            {
                // A two-digit year is widened with the same cut-off of 70 as above before being
                // passed on as text.
                if (Int32.TryParse(regexFormat10.Groups["QuraterYear"].Value, out int year) && regexFormat10.Groups["QuraterYear"].Value.Length == 2)
                {
                    year = year < 70 ? year + 2000 : year + 1900;
                }

                var resultQuarterPeriod = QuarterToPeriodConverter.GetQuarterPeriod(regexFormat10.Groups["QuraterNumber"].Value, year.ToString());

                // A null from the converter is not final: control falls through to the single-date
                // patterns.
                if (resultQuarterPeriod != null)
                {
                    return new Period(resultQuarterPeriod.Item1, resultQuarterPeriod.Item2);
                }
            }
            else
            {
                // Without a year the converter receives null in its place.
                var resultQuarterPeriod = QuarterToPeriodConverter.GetQuarterPeriod(regexFormat10.Groups["QuraterNumber"].Value, null);

                if (resultQuarterPeriod != null)
                {
                    return new Period(resultQuarterPeriod.Item1, resultQuarterPeriod.Item2);
                }
            }
        }
        #endregion

        #region Одиночная дата |с dd.MM.yy(yy)
        // A single start date with a full year. The Period gets a null end, so the period is open
        // at its end.
        Regex rxFromFormat3 = new(@"\s*[сc]\s*(?<DayFrom>\d{1,2})[\.\s-/](?<MonthFrom>\d{2})[\.\s-/](?:(?<YearFrom>\d{4})|(?<YearFrom>\d{2}))\s*");
        Match regexFormatOk3 = rxFromFormat3.Match(inputString);

        if (regexFormatOk3.Success == true)
        {
            // If the text doesn't parse, control moves on to the next pattern instead of
            // returning.
            if (DateTime.TryParse(regexFormatOk3.Groups["DayFrom"].Value + "." + regexFormatOk3.Groups["MonthFrom"].Value + "." + regexFormatOk3.Groups["YearFrom"].Value, out firstResult))
            {
                if (firstResult != default)
                {
                    return new Period(firstResult, null);
                }

                return null;
            }
        }
        #endregion

        #region Одиночная дата |с dd Месяц(любое окончание) yy(yy)
        // A start day, an optional word, a month word and an optional year. The bare 'ма' prefix
        // admits 'мая' and 'май'.
        Regex rxFromFormat4 = new(@"\s*[сc]\s*(?<DayFrom>\d{1,2})\s*\w*\s*(?<MonthFrom>(?:январ|феврал|март|апрел|ма|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)" +
                                          @"\s*(?<YearFrom>\d*)\s*\w*\s*");

        Match regexFormatOk4 = rxFromFormat4.Match(inputString);

        if (regexFormatOk4.Success == true)
        {
            //Проверка на наличие года
            if (regexFormatOk4.Groups["YearFrom"].Value.IsNullOrEmpty() == false)
            {
                // The month word goes to TryParse as written, e.g. '10.февраля.2018', not as a
                // number, so success depends on the current culture recognising that month form.
                if (DateTime.TryParse(regexFormatOk4.Groups["DayFrom"].Value + "." + regexFormatOk4.Groups["MonthFrom"].Value + "." + regexFormatOk4.Groups["YearFrom"].Value, out firstResult))
                {
                    if (firstResult != default)
                    {
                        return new Period(firstResult, null);
                    }

                    return null;
                }
            }
            else
            {
                // Without a year the current year is appended.
                if (DateTime.TryParse(regexFormatOk4.Groups["DayFrom"].Value + "." +
                                      regexFormatOk4.Groups["MonthFrom"].Value + "." +
                                      DateTime.Now.Year, out firstResult))
                {
                    if (firstResult != default)
                    {
                        return new Period(firstResult, null);
                    }

                    return null;
                }
            }
        }
        #endregion

        #region Одиночная дата |по dd.MM.yy(yy)
        // A lone "по" date sets only the end of the period.
        Regex rxFromFormat5 = new(@"\s*по\s*(?<DayTo>\d{1,2})[\.\s-/](?<MonthTo>\d{2})[\.\s-/](?:(?<YearTo>\d{4})|(?<YearTo>\d{2}))\s*");
        Match regexFormatOk5 = rxFromFormat5.Match(inputString);

        if (regexFormatOk5.Success == true)
        {
            if (regexFormatOk5.Groups["YearTo"].Value.IsNullOrEmpty() == false)
            {
                if (DateTime.TryParse(regexFormatOk5.Groups["DayTo"].Value + "." +
                                      regexFormatOk5.Groups["MonthTo"].Value + "." +
                                      regexFormatOk5.Groups["YearTo"].Value, out lastResult))
                {
                    if (lastResult != default)
                    {

                        // The start stays null, giving a period open at its beginning.
                        return new Period(null, lastResult);
                    }

                    return null;
                }
            }
            else
            {
                if (DateTime.TryParse(regexFormatOk5.Groups["DayTo"].Value + "." +
                                      regexFormatOk5.Groups["MonthTo"].Value + "." +
                                      DateTime.Now.Year, out lastResult))
                {
                    if (lastResult != default)
                    {

                        return new Period(null, lastResult);
                    }

                    return null;
                }
            }
        }
        #endregion

        #region Одиночная дата |по dd Месяц(любое окончание) yy(yy)
        // The 'по' counterpart of the month-word form above. It sets the end date only, with the
        // current year when none is written.
        Regex rxFromFormat8 = new(@"\s*по\s*(?<DayTo>\d{1,2})\s*\w*\s*(?<MonthTo>(?:январ|феврал|март|апрел|ма|июн|июл|август|сентябр|октябр|ноябр|декабр)\w*)\s*(?<YearTo>\d*)\s*\w*\s*");
        Match regexFormatOk8 = rxFromFormat8.Match(inputString);

        if (regexFormatOk8.Success == true)
        {
            if (regexFormatOk8.Groups["YearTo"].Value.IsNullOrEmpty() == false)
            {
                if (DateTime.TryParse(regexFormatOk8.Groups["DayTo"].Value + "." + regexFormatOk8.Groups["MonthTo"].Value + "." + regexFormatOk8.Groups["YearTo"].Value, out lastResult))
                {
                    if (lastResult != default)
                    {
                        return new Period(null, lastResult);
                    }

                    return null;
                }
            }
            else
            {
                // As with the start form, the month word itself is parsed by the current culture.
                if (DateTime.TryParse(regexFormatOk8.Groups["DayTo"].Value + "." + regexFormatOk8.Groups["MonthTo"].Value + "." + DateTime.Now.Year, out lastResult))
                {
                    if (lastResult != default)
                    {
                        return new Period(null, lastResult);
                    }

                    return null;
                }
            }

            // Unlike the single-date sections above, a failed parse here returns null instead of
            // falling through.
            return null;
        }
        #endregion

        // Reached when no pattern matched, or when every section that matched fell through.
        return null;
    }
}
