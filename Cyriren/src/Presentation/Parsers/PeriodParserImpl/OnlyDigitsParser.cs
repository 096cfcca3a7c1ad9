/*
 * Parses a period written only with digits and separators into a Period, or returns null when it
 * cannot. Input containing a non-space delimiter is split on those delimiters; any other input is
 * split on single spaces. The first two lexemes are read as days of the current month, or else as
 * full dates, and a start later than the end is rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cyriren.Presentation.Parsers.PeriodParserImpl;

internal static class OnlyDigitsParser
{
	private static char[] NonSpaceDelimeters { get; } = { '-', '/', '|', '\\', ',' };

	public static Period? ParseDatePeriod(string inputString)
	{
		if (string.IsNullOrEmpty(inputString))
		{
			return null;
		}

		inputString = inputString.ToLower();

		var fromDate = new DateTime();
		var toDate = new DateTime();

		List<string> dateLexems;

		if (NonSpaceDelimeters.Any(d => inputString.Contains(d.ToString())))
		{
			inputString = inputString.Replace(" ", string.Empty);
			dateLexems = inputString.Split(NonSpaceDelimeters).ToList();

			// Dates written with inner delimiters are rejoined into two halves when both halves parse.
			if (dateLexems.Count > 2 && dateLexems.Count % 2 == 0)
			{
				// Example: "01/02/2023-05/02/2023" splits into six lexemes, and the first three
				// take 3+3+5 characters; minus 1 gives 10, so the halves are "01/02/2023" and
				// "05/02/2023".
				var splitAt = dateLexems.Take(dateLexems.Count / 2).Sum(l => l.Length + 1) - 1;
				var firstDate = inputString.Substring(0, splitAt);
				var secondDate = inputString.Substring(splitAt + 1);
				if (DateTime.TryParse(firstDate, out _) && DateTime.TryParse(secondDate, out _))
				{
					dateLexems = new List<string> { firstDate, secondDate };
				}
			}
		}
		else
		{
			inputString = inputString.Trim();
			inputString = Regex.Replace(inputString, @" {2,}", " ");
			dateLexems = inputString.Split(' ').ToList();
		}

		if (dateLexems.Count < 2)
		{
			return null;
		}

		if (dateLexems[0] == "0" || dateLexems[1] == "0")
		{
			return null;
		}

		if (dateLexems[0].Length <= 2 || dateLexems[1].Length <= 2)
		{
			if (dateLexems[0].Length <= 2)
			{
				if (dateLexems[0].Length == 2 || dateLexems[0].Length == 1)
				{
					// A one- or two-character lexeme is taken as a day of the current month and
					// year, and default(DateTime) marks a parse that failed.
					var candidate = dateLexems[0] + "." + DateTime.Now.Month + "." + DateTime.Now.Year;
					DateTime.TryParse(candidate, out fromDate);
				}
			}

			if (dateLexems[1].Length <= 2)
			{
				if (dateLexems[1].Length == 2 || dateLexems[1].Length == 1)
				{
					var candidate = dateLexems[1] + "." + DateTime.Now.Month + "." + DateTime.Now.Year;
					DateTime.TryParse(candidate, out toDate);
				}
			}

			if (fromDate != default(DateTime) && toDate != default(DateTime))
			{
				if (fromDate > toDate)
				{
					return null;
				}

				return new Period(fromDate, toDate);
			}
		}

		// Reached when short-day parsing did not give both dates; the lexemes are then reparsed as
		// full dates, which overwrites any short-day result.
		if (DateTime.TryParse(dateLexems[0], out fromDate))
		{
			if (DateTime.TryParse(dateLexems[1], out toDate))
			{
				if (fromDate > toDate)
				{
					return null;
				}

				return new Period(fromDate, toDate);
			}

			return null;
		}

		return null;
	}
}
