using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Maps;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class MapTests(PlatformFixture fixture)
{
    [Fact]
    public async Task TheZoomButtonsOfAMapPageChangeItsZoomLevel()
    {
        var page = new MapPage { Title = "Склады", Center = new Location(55.75, 37.62) };
        var pin = new PushPin { Title = "Склад 1", Location = new Location(55.76, 37.60) };
        page.PushPins.Add(pin);
        await fixture.TakeUpdatesAsync();
        await fixture.RunAsync(page.Open);
        var opened = PlatformFixture.States(await fixture.TakeUpdatesAsync());
        var title = opened[PlatformFixture.ViewId(pin.TitleLabel)]!;

        await fixture.ClickAsync(PlatformFixture.ViewId(page.Map.ZoomInButton));
        await fixture.ClickAsync(PlatformFixture.ViewId(page.Map.ZoomInButton));
        await fixture.ClickAsync(PlatformFixture.ViewId(page.Map.ZoomOutButton));
        await fixture.RunAsync(page.Close);

        Assert.Equal("Склад 1", (string)title["text"]!);
        Assert.Equal(15, page.ZoomLevel);
    }

    [Fact]
    public async Task AMapPageOpenedAgainZoomsOneLevelPerClick()
    {
        var page = new MapPage { Title = "Склады" };
        await fixture.TakeUpdatesAsync();
        await fixture.RunAsync(page.Open);
        await fixture.RunAsync(page.Close);
        // A closed page is finished two seconds after it loses its parent.
        await Task.Delay(2500);
        await fixture.RunAsync(page.Open);
        await fixture.TakeUpdatesAsync();

        await fixture.ClickAsync(PlatformFixture.ViewId(page.Map.ZoomInButton));
        await fixture.RunAsync(page.Close);

        Assert.Equal(15, page.ZoomLevel);
    }

    [Fact]
    public async Task AMapPageShownAgainAfterAPageOverItClosesByItsButton()
    {
        var (page, over) = (new MapPage { Title = "Склады" }, new TestPage());
        await fixture.ShowAsync(page);
        await fixture.RunAsync(() => page.Navigation.ShowPageOver(over));
        await fixture.RunAsync(() => over.Close());
        await fixture.TakeUpdatesAsync();

        await fixture.ClickAsync(PlatformFixture.ViewId(page.CloseButton));

        Assert.False(page.IsOpened);
    }
}
