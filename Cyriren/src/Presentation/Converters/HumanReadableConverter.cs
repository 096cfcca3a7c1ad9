/*
 * Turns a numeric duration into Russian text made of days, hours, minutes and seconds, each noun
 * in the form that agrees with its count. ConvertTime has GetParsedTime split the value through
 * TimeSpan, then asks the private GetDeclension for the word form of each non-zero unit. The
 * public GetDeclension extension applies the same agreement rule to word forms supplied by the
 * caller.
 */
using System;

namespace Cyriren.Presentation.Converters
{
  public static class HumanReadableConverter
  {
    public static string ConvertTime(double time, TimeType timeType)
    {
      var dayPart = string.Empty;
      var hourPart = string.Empty;
      var minutePart = string.Empty;
      var secondPart = string.Empty;

      // Example: 90061 seconds splits into 1, 1, 1 and 1, giving one phrase per unit; a zero input
      // leaves every part empty and returns an empty string.
      var parsedTime = GetParsedTime(time, timeType);

      if (parsedTime.Item1 != 0)
      {
        dayPart = $"{parsedTime.Item1} {GetDeclension(parsedTime.Item1, TimeType.Days)}";
      }

      if (parsedTime.Item2 != 0)
      {
        hourPart = $"{parsedTime.Item2} {GetDeclension(parsedTime.Item2, TimeType.Hours)}";
      }

      if (parsedTime.Item3 != 0)
      {
        minutePart = $"{parsedTime.Item3} {GetDeclension(parsedTime.Item3, TimeType.Minutes)}";
      }

      if (parsedTime.Item4 != 0)
      {
        secondPart = $"{parsedTime.Item4} {GetDeclension(parsedTime.Item4, TimeType.Seconds)}";
      }

      // Trim strips only the outer spaces, so a zero unit between two non-zero units leaves
      // consecutive spaces in the result.
      return $"{dayPart} {hourPart} {minutePart} {secondPart}".Trim();
    }

    private static Tuple<int, int, int, int> GetParsedTime(double time, TimeType timeType)
    {
      int days;
      int hours;
      int minutes;
      int seconds;
      
      // Days is the whole-day total with no upper bound, while hours, minutes and seconds are
      // remainders within their unit; anything below a second is dropped.
      if (timeType == TimeType.Seconds)
      {
        days = TimeSpan.FromSeconds(time).Days;
        hours = TimeSpan.FromSeconds(time).Hours;
        minutes = TimeSpan.FromSeconds(time).Minutes;
        seconds = TimeSpan.FromSeconds(time).Seconds;
      }
      else if (timeType == TimeType.Minutes)
      {
        days = TimeSpan.FromMinutes(time).Days;
        hours = TimeSpan.FromMinutes(time).Hours;
        minutes = TimeSpan.FromMinutes(time).Minutes;
        seconds = TimeSpan.FromMinutes(time).Seconds;
      }
      else if (timeType == TimeType.Hours)
      {
        days = TimeSpan.FromHours(time).Days;
        hours = TimeSpan.FromHours(time).Hours;
        minutes = TimeSpan.FromHours(time).Minutes;
        seconds = TimeSpan.FromHours(time).Seconds;
      }
      else if (timeType == TimeType.Days)
      {
        days = TimeSpan.FromDays(time).Days;
        hours = TimeSpan.FromDays(time).Hours;
        minutes = TimeSpan.FromDays(time).Minutes;
        seconds = TimeSpan.FromDays(time).Seconds;
      }
      else
      {
        // Any other TimeType value ends conversion with this exception.
        throw new NotImplementedException("Отсутствует реализация для данного типа времени");
      }

      return new Tuple<int, int, int, int>(days, hours, minutes, seconds);
    }

    private static string GetDeclension(int number, TimeType timeType)
    {
      var one = string.Empty;
      var two = string.Empty;
      var five = string.Empty;

      if (timeType == TimeType.Seconds)
      {
        one = "секунда";
        two = "секунды";
        five = "секунд";
      }
      else if (timeType == TimeType.Minutes)
      {
        one = "минута";
        two = "минуты";
        five = "минут";
      }
      else if (timeType == TimeType.Hours)
      {
        one = "час";
        two = "часа";
        five = "часов";
      }
      else if (timeType == TimeType.Days)
      {
        one = "день";
        two = "дня";
        five = "дней";
      }

      // Only the last two digits matter: 11 to 19 take the many form, and otherwise the last digit
      // decides, with 1 giving the singular, 2 to 4 the few form and anything else the many form;
      // for example 21 gives день, 112 gives дней and 3 gives дня.
      number %= 100;
      if (number >= 11 && number <= 19)
      {
        return five;
      }

      var i = number % 10;
      // i is an int, so these tolerance checks act as exact equality.
      if (Math.Abs(i - 1) < 0.000001)
      {
        return one;
      }
      if (Math.Abs(i - 2) < 0.000001 || Math.Abs(i - 3) < 0.000001 || Math.Abs(i - 4) < 0.000001)
      {
        return two;
      }

      return five;
    }

    public static string GetDeclension(this int number, string one, string two, string five)
    {
      // The rule is the same as in the private overload, but the remainder is kept in its own
      // variable so the full number is printed: 111 yields 111 followed by the five form.
      var rest = number % 100;
      if (rest >= 11 && rest <= 19)
      {
        return $"{number} {five}";
      }

      var i = rest % 10;
      if (Math.Abs(i - 1) < 0.000001)
      {
        return $"{number} {one}";
      }
      if (Math.Abs(i - 2) < 0.000001 || Math.Abs(i - 3) < 0.000001 || Math.Abs(i - 4) < 0.000001)
      {
        return $"{number} {two}";
      }

      return $"{number} {five}";
    }
  }
}
