using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class CounterAndCalendarTests(PlatformFixture fixture)
{
    [Fact]
    public async Task ACounterAndCalendarsOfAYearAreShownWithTheirValues()
    {
        var counter = new IndicatorCounter { Value = 7, IndicatorLevel = IndicatorLevel.High };
        var navigation = new CalendarNavigationControl(2026) { SelectedDate = new DateTime(2026, 5, 9) };
        var viewer = new CalendarPeriodsViewer(2026) { SelectedPeriods = [new Period(new DateTime(2026, 3, 1), new DateTime(2026, 3, 8))] };
        var states = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(counter, navigation, viewer)));

        var counterState = states[PlatformFixture.ViewId(counter)]!;
        Assert.Equal("Badge", (string)counterState["component"]!);
        Assert.Equal("7", (string)counterState["text"]!);
        var navigationState = states[PlatformFixture.ViewId(navigation)]!;
        Assert.Equal("CalendarDateSelect", (string)navigationState["component"]!);
        Assert.Equal(new DateTime(2026, 5, 9), DateTime.Parse((string)navigationState["value"]!));
        // A read-only viewer is shown, disabled, with its periods.
        var viewerState = states[PlatformFixture.ViewId(viewer)]!;
        Assert.Equal("CalendarMultipleRangeSelect", (string)viewerState["component"]!);
        Assert.Equal(new DateTime(2026, 3, 8), DateTime.Parse((string)viewerState["value"]![0]!["to"]!));
    }

    [Fact]
    public async Task ADayClickedOnAYearCalendarIsItsSelectedDate()
    {
        var navigation = new CalendarNavigationControl(2026);
        await fixture.ShowAsync(new TestPage(navigation));

        var states = await ListTests.SettleAsync(fixture, System.Text.Json.Nodes.JsonNode.Parse(await fixture.Platform.HandleEventAsync(
            $$"""{"id":{{PlatformFixture.ViewId(navigation)}},"type":"Change","data":"2026-05-12"}"""))!.AsArray());

        Assert.Equal(new DateTime(2026, 5, 12), navigation.SelectedDate);
        Assert.Equal(new DateTime(2026, 5, 12), DateTime.Parse((string)states[PlatformFixture.ViewId(navigation)]!["value"]!));
    }

    [Fact]
    public async Task AYearCalendarsDisabledDayIsSentAsDisabled()
    {
        var navigation = new CalendarNavigationControl(2026);
        navigation.Dates[new DateTime(2026, 6, 15)].Disabled = true;
        var states = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(navigation)));

        var range = states[PlatformFixture.ViewId(navigation)]!["disabledDates"]!["ranges"]!.AsArray().Single()!;
        Assert.Equal(new DateTime(2026, 6, 15), DateTime.Parse((string)range["from"]!));
        Assert.Equal(new DateTime(2026, 6, 15), DateTime.Parse((string)range["to"]!));
    }
}
