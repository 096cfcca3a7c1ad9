using System.Globalization;
using Cyriren.Presentation;
using Xunit;

namespace Cyriren.Tests;

public class PeriodParseTests
{
    // The parsers read dates as a Russian user types them.
    public PeriodParseTests() => CultureInfo.CurrentCulture = new CultureInfo("ru-RU");

    // "Y" is this year, "N" the next one, "M" this month.
    static DateOnly? D(string? s) => s == null ? null : DateOnly.ParseExact(
        s.Replace("N", $"{DateTime.Now.Year + 1}").Replace("Y", $"{DateTime.Now.Year}").Replace("M", $"{DateTime.Now.Month:00}"),
        "dd.MM.yyyy");

    [Theory]
    [InlineData("с 5 по 10", "05.M.Y", "10.M.Y")]
    [InlineData("с 1 по 5 марта", "01.03.Y", "05.03.Y")]
    [InlineData("С 10.11 по 5.02", "10.11.Y", "05.02.N")]
    [InlineData("с 01.02.2024 по 10.02.24", "01.02.2024", "10.02.2024")]
    [InlineData("март 2024", "01.03.2024", "31.03.2024")]
    [InlineData("май", "01.05.Y", "31.05.Y")]
    [InlineData("с 10 февраля 2024 по 1 марта 2024", "10.02.2024", "01.03.2024")]
    [InlineData("с ноября по январь", "01.11.Y", "31.01.N")]
    [InlineData("с января 00 по март 00", "01.01.2000", "31.03.2000")]
    [InlineData("2 квартал 2023", "01.04.2023", "30.06.2023")]
    [InlineData("четвертый квартал", "01.10.Y", "31.12.Y")]
    [InlineData("с 01.02.2024", "01.02.2024", null)]
    [InlineData("по 10.02.2024", null, "10.02.2024")]
    [InlineData("01.02.2024 - 10.02.2024", "01.02.2024", "10.02.2024")]
    [InlineData("3 17", "03.M.Y", "17.M.Y")]
    public void DatePeriodIsReadFromRussianText(string text, string? from, string? to)
    {
        var period = DatePeriod.Parse(text)!.Value;

        Assert.Equal(D(from), period.From);
        Assert.Equal(D(to), period.To);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("завтра")]
    [InlineData("с 7 по 7")]
    [InlineData("с 5 по 40")]
    [InlineData("с 10.02.2024 по 01.02.2024")]
    [InlineData("квартал")]
    [InlineData("5 квартал")]
    [InlineData("10 5")]
    [InlineData("12")]
    public void TextThatIsNoPeriodGivesNull(string? text)
    {
        Assert.Null(DatePeriod.Parse(text));
    }

    [Theory]
    [InlineData("с 01.02.2024 по 10.02.2024", "01.02.2024", "10.02.2024")]
    [InlineData("с 25 по 5 марта", "25.02.Y", "05.03.Y")]
    [InlineData("с 01.02.2024", "01.02.2024", null)]
    [InlineData("по 10.02.2024", null, "10.02.2024")]
    [InlineData("01.02.2024/10.02.2024", "01.02.2024", "10.02.2024")]
    public void PeriodIsReadFromRussianText(string text, string? from, string? to)
    {
        var period = Period.Parse(text)!;

        Assert.Equal(D(from)?.ToDateTime(TimeOnly.MinValue), period.From);
        Assert.Equal(D(to)?.ToDateTime(TimeOnly.MinValue), period.To);
    }
}
