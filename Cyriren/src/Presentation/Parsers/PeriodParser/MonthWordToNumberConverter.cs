/*
 * Maps a Russian month word, in any inflection that contains the month's stem, to its number from
 * 1 to 12, or to 0 when no stem is found.
 */
using System;

namespace Cyriren.Presentation.Parsers.PeriodParser
{
  internal static class MonthWordToNumberConverter
  {
    public static int GetMonthNumber(string monthWord)
    {
      // Every check runs regardless of earlier matches, so when several stems appear the last
      // matching one wins; for example марта contains март and yields 3. A null word throws on the
      // first Contains call.
      var month = 0;

      if (monthWord.Contains("январ"))
      {
        month = 1;
      }
      if (monthWord.Contains("феврал"))
      {
        month = 2;
      }
      if (monthWord.Contains("март"))
      {
        month = 3;
      }
      if (monthWord.Contains("апрел"))
      {
        month = 4;
      }
      if (monthWord.Contains("мая") || monthWord.Contains("май"))
      {
        month = 5;
      }
      if (monthWord.Contains("июн"))
      {
        month = 6;
      }
      if (monthWord.Contains("июл"))
      {
        month = 7;
      }
      if (monthWord.Contains("август"))
      {
        month = 8;
      }
      if (monthWord.Contains("сентябр"))
      {
        month = 9;
      }
      if (monthWord.Contains("октябр"))
      {
        month = 10;
      }
      if (monthWord.Contains("ноябр"))
      {
        month = 11;
      }
      if (monthWord.Contains("декабр"))
      {
        month = 12;
      }

      return month;
    }
  }
}
