/*
 * Pairs a display name with a DatePeriod. The preset periods are computed from the local current
 * date on every access, so a preset read after midnight already reflects the new day. Equality
 * needs both the period and the name to match, while ToString shows only the name.
 */
using System;

namespace Cyriren.Presentation;

public struct NamedDatePeriod : IEquatable<NamedDatePeriod>
{
    private readonly string _name;
    private readonly DatePeriod _period;

    public NamedDatePeriod(string name, DatePeriod period)
    {
        _name = name;
        _period = period;
    }

    static DateTime today => DateTime.Now.Date;

    public static NamedDatePeriod Today => new($"Сегодня", new(today, today));

    public static NamedDatePeriod Yesterday => new($"Вчера", new(today.AddDays(-1), today.AddDays(-1)));

    public static NamedDatePeriod CurrentMonth => new($"Текущий месяц ({today:MMMM yyyy})", new(new DateTime(today.Year, today.Month, 1), today));

    /// <summary>
    /// The end is the first of this month minus one day, so any day in March yields 1 February to
    /// the last day of February, leap years included.
    /// </summary>
    public static NamedDatePeriod PreviousMonth => new($"Прошлый месяц ({new DateTime(today.Year, today.Month, 1).AddMonths(-1):MMMM yyyy})", new(new DateTime(today.Year, today.Month, 1).AddMonths(-1), new DateTime(today.Year, today.Month, 1).AddDays(-1)));

    public static NamedDatePeriod CurrentYear => new($"Текущий {today.Year} год", new(new DateTime(today.Year, 1, 1), today));

    public static NamedDatePeriod PreviousYear => new($"Прошлый {today.Year - 1} год", new(new DateTime(today.Year - 1, 1, 1), new DateTime(today.Year - 1, 12, 31)));

    public string Name => _name;

    public DateOnly? From => _period.From;

    public DateOnly? To => _period.To;

    public bool Equals(NamedDatePeriod other)
    {
        return _period.Equals(other._period) && string.Equals(Name, other.Name);
    }

    public override string ToString()
    {
        return Name;
    }
}
