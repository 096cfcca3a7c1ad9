/*
 * Maps a Russian month word to its month number by searching it for month-name stems, and returns
 * 0 when no stem is found.
 */
namespace Cyriren.Presentation.Parsers.PeriodParserImpl;

internal static class MonthWordToNumberConverter
{
	public static int GetMonthNumber(string monthWord)
	{
		// Every check runs, so a later match overwrites an earlier one; if nothing matches, the
		// empty result makes TryParse fail and the method returns 0.
		var result = string.Empty;
		if (monthWord.Contains("январ"))
		{
			result = "01";
		}

		if (monthWord.Contains("феврал"))
		{
			result = "02";
		}

		if (monthWord.Contains("март"))
		{
			result = "03";
		}

		if (monthWord.Contains("апрел"))
		{
			result = "04";
		}

		if (monthWord.Contains("мая") || monthWord.Contains("май"))
		{
			result = "05";
		}

		if (monthWord.Contains("июн"))
		{
			result = "06";
		}

		if (monthWord.Contains("июл"))
		{
			result = "07";
		}

		if (monthWord.Contains("август"))
		{
			result = "08";
		}

		if (monthWord.Contains("сентябр"))
		{
			result = "09";
		}

		if (monthWord.Contains("октябр"))
		{
			result = "10";
		}

		if (monthWord.Contains("ноябр"))
		{
			result = "11";
		}

		if (monthWord.Contains("декабр"))
		{
			result = "12";
		}

		if (!int.TryParse(result, out var month))
		{
			return 0;
		}

		return month;
	}
}
