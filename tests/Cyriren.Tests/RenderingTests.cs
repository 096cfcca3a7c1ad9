using Cyriren.Platform;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class RenderingTests(PlatformFixture fixture)
{
    [Fact]
    public async Task ElementsWithoutTheirOwnComponentsElsewhereAreShown()
    {
        var badges = new BadgeList();
        badges.Add(new Badge("Новый", BadgeColor.Default));
        var space = new Space();
        var html = new HtmlField("Описание") { Html = "<b>жирный</b>" };
        var combo = new ToolbarComboButton<string> { Items = ["Все", "Мои"], SelectedModel = "Мои" };
        var states = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(badges, space, html, new Toolbar(combo))));

        Assert.Equal("Box", (string)states[PlatformFixture.ViewId(badges)]!["component"]!);
        Assert.Equal("Badge", (string)states[PlatformFixture.ViewId(badges[0])]!["component"]!);
        Assert.Equal("Box", (string)states[PlatformFixture.ViewId(space)]!["component"]!);
        Assert.Equal("Html", (string)states[PlatformFixture.ViewId(html)]!["component"]!);
        Assert.Equal("<b>жирный</b>", (string)states[PlatformFixture.ViewId(html)]!["value"]!);
        Assert.Equal("TopBarItem", (string)states[PlatformFixture.ViewId(combo)]!["component"]!);
        Assert.Equal("Мои", (string)states[PlatformFixture.ViewId(combo)]!["text"]!);
        Assert.Contains(states.Values, x => (string?)x?["component"] == "Popover"
            && x["content"]!.AsArray().Any(y => (int)y! == (int)((View)combo.ItemsView.BindedView).HierrachyId));

        // The list page's search panel, once open, shows its text box, and a Change event sets its search text.
        var list = new FruitsPage(_ => Task.FromResult(new List<string> { "груша" }));
        list.Filtering.SetupSearchStringFilter(x => x.SearchDelay = TimeSpan.Zero);
        list.Filtering.ShowFilterPanel();
        var listStates = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(list));
        var input = list.SearchPanel.PatternInput;
        await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(input)}},"type":"Change","data":"гру"}""");
        await ListTests.SettleAsync(fixture);

        Assert.Equal("Box", (string)listStates[PlatformFixture.ViewId(list.SearchPanel)]!["component"]!);
        Assert.Contains((int)((View)input.BindedView).HierrachyId,
            listStates[PlatformFixture.ViewId(list.SearchPanel)]!["content"]!.AsArray().Select(x => (int)x!));
        Assert.Equal("TextField", (string)listStates[PlatformFixture.ViewId(input)]!["component"]!);
        Assert.Equal("гру", await fixture.RunAsync(() => input.Text));
        Assert.Equal("гру", await fixture.RunAsync(() => list.SearchPattern));
    }
}
