/*
 * Represents a range of calendar days in which either bound may be null, meaning no limit in that
 * direction. Parse hands text to one of two parsers, and the constructors drop an end that falls
 * before the start. Contains, IntersectWith and CanMerge build on one another, so TryMerge can
 * join two overlapping or touching periods into their union.
 */
using System;
using Cyriren.Presentation.Parsers.PeriodParser;

namespace Cyriren.Presentation;

public struct DatePeriod : IEquatable<DatePeriod>
{
    public static DatePeriod? Parse(string? pattern)
    {
        if (string.IsNullOrEmpty(pattern))
        {
            return null;
        }

        // A single letter anywhere sends the whole text to WithLettersParser; text with no letters
        // goes to OnlyDigitsParser, so spaces or punctuation alone do not change the choice.
        foreach (var c in pattern)
        {
            if (char.IsLetter(c))
            {
                return WithLettersParser.ParseDatePeriod(pattern);
            }
        }

        return OnlyDigitsParser.ParseDatePeriod(pattern);
    }

    public DatePeriod(DateOnly? from, DateOnly? to)
    {
        // An end before the start is neither swapped nor rejected: the end is dropped, so 10..5
        // becomes an open period starting on the 10th.
        if (from is not null && to is not null && to.Value < from.Value)
        {
            to = null;
        }

        From = from;
        To = to;
    }

    public DatePeriod(DateTime? from, DateTime? to)
    {
        // The check runs on the full DateTime values before conversion, so a To earlier in the day
        // than From on the same date also loses its end.
        if (from is not null && to is not null && to.Value < from.Value)
        {
            to = null;
        }

        From = from.ToDateOnly();
        To = to.ToDateOnly();
    }

    public DateOnly? From { get; }

    public DateOnly? To { get; }

    /// <summary>
    /// No bound on either side means the period holds every date.
    /// </summary>
    public bool Full => From is null && To is null;

    public bool Equals(DatePeriod other)
    {
        return other.From == From && other.To == To;
    }

    public override bool Equals(object? obj)
    {
        if (obj is DatePeriod period)
        {
            return Equals(period);
        }

        return false;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(From, To);
    }

    public override string ToString()
    {
        if (Full)
        {
            return "Все возможные даты";
        }
        else if (To is null)
        {
            return "с {0}".FormatWith(From.Value.ToString("dd MMMM yyyy"));
        }
        else if (From is null)
        {
            return "по {0}".FormatWith(To.Value.ToString("dd MMMM yyyy"));
        }
        else
        {
            return "с {0} по {1}".FormatWith(From.Value.ToString("dd MMMM yyyy"), To.Value.ToString("dd MMMM yyyy"));
        }
    }

    public bool Contains(DateTime dateTime)
    {
        return Contains(dateTime.ToDateOnly());
    }

    /// <summary>
    /// Both bounds are inclusive, and a missing bound accepts every date on its side.
    /// </summary>
    public bool Contains(DateOnly date)
    {
        if (Full)
        {
            return true;
        }

        if (From is null)
        {
            return date <= To.Value;
        }

        if (To is null)
        {
            return date >= From.Value;
        }

        if (date >= From.Value)
        {
            return date <= To.Value;
        }

        return false;
    }

    /// <summary>
    /// A bounded period is inside this one when both of its ends are, and a full period fits only
    /// inside another full one.
    /// </summary>
    public bool Contains(DatePeriod period)
    {
        if (Full)
        {
            return true;
        }

        if (period.Full)
        {
            return false;
        }

        if (period.From is null)
        {
            return Contains(period.To.Value);
        }

        if (period.To is null)
        {
            return Contains(period.From.Value);
        }

        if (Contains(period.From.Value))
        {
            return Contains(period.To.Value);
        }

        return false;
    }

    public bool IntersectWith(DatePeriod period)
    {
        if (Full || period.Full)
        {
            return true;
        }

        // Once either From is null the method returns in this block, so the To checks below run
        // only when both periods have a start.
        if (From is null)
        {
            if (period.From is null)
            {
                return true;
            }

            return Contains(period.From.Value);
        }
        else if (period.From is null)
        {
            return period.Contains(From.Value);
        }

        if (To is null)
        {
            if (period.To is null)
            {
                return true;
            }

            return Contains(period.To.Value);
        }
        else if (period.To is null)
        {
            return period.Contains(To.Value);
        }

        // Both periods are bounded here. The third test catches a period that wholly encloses this
        // one: 5..10 against 1..20 fails the first two tests, but 5 lies in 1..20.
        if (Contains(period.From.Value) || Contains(period.To.Value) || period.Contains(From.Value))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Touching periods can also be merged: 1..5 and 6..9 pass because 6 equals 5 plus one day.
    /// </summary>
    public bool CanMerge(DatePeriod period)
    {
        if (IntersectWith(period))
        {
            return true;
        }

        if (From is not null && period.To is not null && From == period.To.Value.AddDays(1))
        {
            return true;
        }

        if (period.From is not null && To is not null && period.From == To.Value.AddDays(1))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// result stays default when merging is refused. The union takes the earlier start and the
    /// later end, and a null bound on either side wins because it means unbounded; 1..5 and 6..9
    /// give 1..9.
    /// </summary>
    public bool TryMerge(DatePeriod period, out DatePeriod result)
    {
        result = default;

        if (!CanMerge(period))
        {
            return false;
        }

        var resultFrom = From;

        if (period.From is null && resultFrom is not null)
        {
            resultFrom = null;
        }

        if (period.From is not null && resultFrom is not null)
        {
            resultFrom = period.From.Value < resultFrom.Value ? period.From : resultFrom;
        }

        var resultTo = To;

        if (period.To is null && resultTo is not null)
        {
            resultTo = null;
        }

        if (period.To is not null && resultTo is not null)
        {
            resultTo = period.To.Value > resultTo.Value ? period.To : resultTo;
        }

        result = new(resultFrom, resultTo);

        return true;
    }
}
