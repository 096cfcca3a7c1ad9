using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class ToolbarTests(PlatformFixture fixture)
{
    [Fact]
    public async Task AToolbarShowsItsButtonsAfterASeparatorAndRunsAClickedOnesActionAndOpensItsPage()
    {
        var saved = 0;
        var save = new ToolbarButton(PanelIconType.Sheet) { Text = "Сохранить", ActionDelegate = async () => saved++ };
        var open = new ToolbarButton { Text = "Открыть", CreatePageDelegate = () => new TestPage { Title = "Открытая" } };
        var toolbar = new Toolbar(save, open);
        var shown = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(toolbar)));

        await fixture.ClickAsync(PlatformFixture.ViewId(save));
        var opened = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(open)));

        var row = shown.Values.Single(x => (string?)x?["component"] == "Box" && x["content"]!.AsArray().Any(y => (int)y! == PlatformFixture.ViewId(save)))!;
        var items = row["content"]!.AsArray().Select(x => shown[(int)x!]!).ToList();
        Assert.Equal(new[] { "SurfaceDivider", "TopBarItem", "TopBarItem" }, items.Select(x => (string)x["component"]!));
        Assert.Equal(new[] { "Сохранить", "Открыть" }, items.Skip(1).Select(x => (string)x["text"]!));
        Assert.Equal(1, saved);
        Assert.Contains(opened.Values, x => (string?)x?["text"] == "Открытая" && (string?)x["variant"] == "Heading");
    }

    [Fact]
    public async Task AValueTypeComboButtonShowsItsItemsAndAPickRunsItsAction()
    {
        var picked = new List<int>();
        var zoom = new ToolbarComboButton<int> { Items = [100, 150, 200] };
        zoom.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(zoom.SelectedModel)) picked.Add(zoom.SelectedModel); };
        await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(new Toolbar(zoom))));

        var states = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(await fixture.RunAsync(() => PlatformFixture.ViewId(zoom.GetModelItem(200)))));

        Assert.Equal([200], picked);
        Assert.Equal("200", (string)states[PlatformFixture.ViewId(zoom)]!["text"]!);
    }

    [Fact]
    public async Task AComboButtonsItemsSetAgainAreTheOnesItsPopoverLists()
    {
        var zoom = new ToolbarComboButton<int> { Items = [50, 100, 200] };
        await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(new Toolbar(zoom))));

        await fixture.RunAsync(() => zoom.Items = [25, 50]);
        var states = await ListTests.SettleAsync(fixture);

        Assert.Equal(new object[] { 25, 50 }, await fixture.RunAsync(() => zoom.ItemsView.Items.Select(x => x.Model).ToArray()));
        Assert.Contains(states.Values, x => (string?)x?["text"] == "25");
    }

    [Fact]
    public async Task AnUnpickedNumberComboShowsNoValueAndAPickShowsItFormatted()
    {
        var zoom = new ToolbarComboButton<int> { Items = [100, 200], ValueFormatter = x => x + "%" };
        var shown = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(new Toolbar(zoom))));

        var picked = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(await fixture.RunAsync(() => PlatformFixture.ViewId(zoom.GetModelItem(200)))));

        Assert.Null((string?)shown[PlatformFixture.ViewId(zoom)]!["text"]);
        Assert.Equal("200%", (string)picked[PlatformFixture.ViewId(zoom)]!["text"]!);
    }
}
