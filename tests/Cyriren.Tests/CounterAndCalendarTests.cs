using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class CounterAndCalendarTests(PlatformFixture fixture)
{
    [Fact]
    public async Task ACounterIsShownWithItsNumber()
    {
        var counter = new IndicatorCounter { Value = 7, IndicatorLevel = IndicatorLevel.High };
        var states = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(counter)));

        var counterState = states[PlatformFixture.ViewId(counter)]!;
        Assert.Equal("Badge", (string)counterState["component"]!);
        Assert.Equal("7", (string)counterState["text"]!);
    }
}
