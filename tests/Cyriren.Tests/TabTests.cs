using System.Text.Json.Nodes;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class TabTests(PlatformFixture fixture)
{
    [Fact]
    public async Task ClickingATabShowsItsPageInTheTabSelectorOnceTheAnimationEnds()
    {
        var selector = new TabSelectorPage();
        var (first, second) = (new Tab("Все") { CreateContentDelegate = () => new TestPage(new Label("Все заметки")) },
            new Tab("Важные") { CreateContentDelegate = () => new TestPage(new Label("Важные заметки")) });
        selector.TabsPanel.Tabs.AddRange([first, second]);
        selector.TabsPanel.SelectedTab = first;
        var shown = PlatformFixture.States(await fixture.ShowAsync(selector));
        var firstPage = selector.Content;

        await fixture.ClickAsync(PlatformFixture.ViewId(second));
        var animating = selector.Content;
        var states = PlatformFixture.States(JsonNode.Parse(await fixture.Platform.HandleEventAsync(
            $$"""{"id":{{PlatformFixture.ViewId(selector.TabsPanel)}},"type":"AnimationComplete"}"""))!.AsArray());

        Assert.Contains(shown.Values, x => (string?)x?["component"] == "MainLayout" && (int?)x["details"] == PlatformFixture.ViewId(selector));
        Assert.Same(firstPage, animating);
        Assert.Equal(PlatformFixture.ViewId(selector.Content!), (int)states[PlatformFixture.ViewId(selector)]!["content"]![0]!);
        Assert.Contains(states.Values, x => (string?)x?["text"] == "Важные заметки");
        Assert.Null(firstPage!.BindedView);
    }

    [Fact]
    public async Task LeavingATabWithUnsavedChangesWaitsForTheClientToConfirm()
    {
        var selector = new TabSelectorPage();
        var edited = new TestPage { GetCloseConfirmationMessageDelegate = () => PageCloseConfirmation.Required("Черновик не сохранён") };
        var (first, second) = (new Tab("Черновик") { CreateContentDelegate = () => edited }, new Tab("Все") { CreateContentDelegate = () => new TestPage() });
        selector.TabsPanel.Tabs.AddRange([first, second]);
        selector.TabsPanel.SelectedTab = first;
        await fixture.ShowAsync(selector);

        var request = (await fixture.ClickAsync(PlatformFixture.ViewId(second))).Single(x => (string)x!["type"]! == "module")!["data"]!;
        var answer = new JsonObject { ["requestId"] = (string)request["payload"]!["requestId"]!, ["requestType"] = "ConfirmPageClose", ["data"] = new JsonObject { ["confirmed"] = false } };
        await fixture.Platform.HandleModuleEventAsync(new JsonObject { ["moduleId"] = "Navigation", ["type"] = "Response", ["payload"] = answer }.ToJsonString());
        await fixture.TakeUpdatesAsync();

        Assert.Equal("Черновик не сохранён", (string)request["payload"]!["message"]!);
        Assert.Same(first, selector.TabsPanel.SelectedTab);
        Assert.Same(edited, selector.Content);
    }
}
