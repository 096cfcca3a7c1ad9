using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class CounterAndCalendarTests(PlatformFixture fixture)
{
    [Fact]
    public async Task ACounterAndACalendarOfAYearAreShownWithTheirValues()
    {
        var counter = new IndicatorCounter { Value = 7, IndicatorLevel = IndicatorLevel.High };
        var navigation = new CalendarNavigationControl(2026) { SelectedDate = new DateTime(2026, 5, 9) };
        var states = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(counter, navigation)));

        var counterState = states[PlatformFixture.ViewId(counter)]!;
        Assert.Equal("Badge", (string)counterState["component"]!);
        Assert.Equal("7", (string)counterState["text"]!);
        var navigationState = states[PlatformFixture.ViewId(navigation)]!;
        Assert.Equal("CalendarDateSelect", (string)navigationState["component"]!);
        Assert.Equal(new DateTime(2026, 5, 9), DateTime.Parse((string)navigationState["value"]!));
    }
}
