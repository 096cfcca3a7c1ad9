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
}
