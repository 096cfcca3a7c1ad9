/*
 * Converts a quarter, given as a digit 1–4 or a Russian ordinal word, into its first and last day
 * within a year, and returns null for anything else.
 */
using System;

namespace Cyriren.Presentation.Parsers.PeriodParserImpl;

internal static class QuarterToPeriodConverter
{
	public static Tuple<DateTime, DateTime>? GetQuarterPeriod(string quarter, string? year)
	{
		quarter = quarter.ToLower();
		
		int yearValue;
		if (!(year is null))
		{
			// A year that fails to parse leaves yearValue at 0, which the DateTime constructor
			// rejects with ArgumentOutOfRangeException; a null year means the current year.
			int.TryParse(year, out yearValue);
		}
		else
		{
			yearValue = DateTime.Now.Year;
		}
		
		if (int.TryParse(quarter, out int quarterValue))
		{
			// Numbers outside 1–4 return null here instead of going on to the word matching below.
			if (quarterValue > 4 || quarterValue < 1)
			{
				return null;
			}

			if (quarterValue == 1)
			{
				return new(new(yearValue, 1, 1), new(yearValue, 3, DateTime.DaysInMonth(DateTime.Now.Year, 3)));
			}

			if (quarterValue == 2)
			{
				return new(new(yearValue, 4, 1), new(yearValue, 6, DateTime.DaysInMonth(DateTime.Now.Year, 6)));
			}

			if (quarterValue == 3)
			{
				return new(new(yearValue, 7, 1), new(yearValue, 9, DateTime.DaysInMonth(DateTime.Now.Year, 9)));	
			}

			if (quarterValue == 4)
			{
				return new(new(yearValue, 10, 1), new(yearValue, 12, DateTime.DaysInMonth(DateTime.Now.Year, 12)));
			}

			return null;
		}

		// Words are matched by stem in this order, so "второй" hits "втор" and yields April 1 to
		// June 30.
		if(quarter.Contains("перв")) 
		{ 
			return new(new(yearValue, 1, 1), new(yearValue, 3, DateTime.DaysInMonth(DateTime.Now.Year, 3)));
		}

		if(quarter.Contains("втор")) 
		{ 
			return new(new(yearValue, 4, 1), new(yearValue, 6, DateTime.DaysInMonth(DateTime.Now.Year, 6)));
		}

		if(quarter.Contains("трет")) 
		{ 
			return new(new(yearValue, 7, 1), new(yearValue, 9, DateTime.DaysInMonth(DateTime.Now.Year, 9)));
		}

		if(quarter.Contains("четверт")) 
		{ 
			return new(new(yearValue, 10, 1), new(yearValue, 12, DateTime.DaysInMonth(DateTime.Now.Year, 12)));
		}

		return null;
	}
}
