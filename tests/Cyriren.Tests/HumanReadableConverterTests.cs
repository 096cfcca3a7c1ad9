using Cyriren.Presentation.Converters;
using Xunit;

namespace Cyriren.Tests;

public class HumanReadableConverterTests
{
    [Theory]
    [InlineData(90061, TimeType.Seconds, "1 день 1 час 1 минута 1 секунда")]
    [InlineData(1.5, TimeType.Hours, "1 час 30 минут")]
    [InlineData(12, TimeType.Minutes, "12 минут")]
    [InlineData(3, TimeType.Days, "3 дня")]
    [InlineData(0.4, TimeType.Seconds, "")]
    public void DurationIsWrittenInRussianWords(double time, TimeType type, string expected)
    {
        Assert.Equal(expected, HumanReadableConverter.ConvertTime(time, type));
    }

    [Fact]
    public void AnUnknownTimeTypeThrows()
    {
        Assert.Throws<NotImplementedException>(() => HumanReadableConverter.ConvertTime(1, (TimeType)7));
    }

    [Theory]
    [InlineData(1, "1 файл")]
    [InlineData(101, "101 файл")]
    [InlineData(23, "23 файла")]
    [InlineData(0, "0 файлов")]
    [InlineData(11, "11 файлов")]
    [InlineData(112, "112 файлов")]
    public void NumberTakesTheRussianWordForm(int number, string expected)
    {
        Assert.Equal(expected, number.GetDeclension("файл", "файла", "файлов"));
    }
}
