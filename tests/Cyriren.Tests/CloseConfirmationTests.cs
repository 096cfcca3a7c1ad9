using System.Text.Json.Nodes;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class CloseConfirmationTests(PlatformFixture fixture)
{
    private static JsonObject Module(JsonArray messages) =>
        messages.Single(x => (string)x!["type"]! == "module")!["data"]!.AsObject();

    /// <summary>
    /// Clicks the view, answers the confirmation the client is asked for and gives the request and
    /// the states the answer got back.
    /// </summary>
    private async Task<(JsonObject, Dictionary<int, JsonObject?>)> ClickAndAnswerAsync(int viewId, bool confirmed)
    {
        var request = Module(await fixture.ClickAsync(viewId));
        var requestId = (string)request["payload"]!["requestId"]!;
        var answer = new JsonObject { ["requestId"] = requestId, ["requestType"] = "ConfirmPageClose", ["data"] = new JsonObject { ["confirmed"] = confirmed } };
        var states = PlatformFixture.States(JsonNode.Parse(await fixture.Platform.HandleModuleEventAsync(
            new JsonObject { ["moduleId"] = "Navigation", ["type"] = "Response", ["payload"] = answer }.ToJsonString()))!.AsArray());
        await fixture.TakeUpdatesAsync();
        return (request, states);
    }

    [Fact]
    public async Task ClosingAPageWithUnsavedChangesAsksTheClientAndClosesOnlyWhenConfirmed()
    {
        var (list, form) = (new TestPage(), new TestPage());
        form.GetCloseConfirmationMessageDelegate = () => PageCloseConfirmation.Required("Изменения не сохранены");
        await fixture.ShowAsync(list);
        await fixture.RunAsync(() => list.Navigation.ShowPageOver(form));
        await fixture.TakeUpdatesAsync();

        var (request, _) = await ClickAndAnswerAsync(PlatformFixture.ViewId(form.PageHeader.CloseButton), false);
        var keptOpen = form.IsOpened;
        await ClickAndAnswerAsync(PlatformFixture.ViewId(form.PageHeader.CloseButton), true);

        Assert.Equal("Изменения не сохранены", (string)request["payload"]!["message"]!);
        Assert.True(keptOpen);
        Assert.False(form.IsOpened);
    }

    [Fact]
    public async Task SwitchingSectionAsksTheClientAndSwitchesOnlyWhenConfirmed()
    {
        var (root, bar) = (fixture.Application.RootPage, fixture.Application.Bar);
        var form = new TestPage { GetCloseConfirmationMessageDelegate = () => PageCloseConfirmation.Required("Изменения не сохранены") };
        var reports = new ApplicationBarButton("Отчёты") { CreatePageDelegate = () => new TestPage { Title = "Отчёты" } };
        await fixture.RunAsync(() => bar.Buttons.Add(reports));
        await fixture.ShowAsync(form);
        var sections = await fixture.RunAsync(() => root.NavigationButtons.ToDictionary(x => x.Text, x => PlatformFixture.ViewId(x)));

        await ClickAndAnswerAsync(sections["Заметки"], false);
        var keptOpen = form.IsOpened && !root.NavigationButtons[1].Selected;
        var (_, answered) = await ClickAndAnswerAsync(PlatformFixture.ViewId(reports), true);
        var switched = !form.IsOpened && reports.Selected;
        var shown = (bool?)answered.GetValueOrDefault(PlatformFixture.ViewId(reports))?["selected"] == true
            && answered.Values.Any(x => (string?)x?["component"] == "Typography" && (string?)x["text"] == "Отчёты");
        await fixture.ClickAsync(sections["Главная"]);
        await fixture.RunAsync(() => bar.Buttons.Remove(reports));

        Assert.True(keptOpen);
        Assert.True(switched);
        Assert.True(shown);
    }

    [Fact]
    public async Task TheBrowserWarnsBeforeUnloadWhileAnyRuleIsEnabled()
    {
        var confirmation = fixture.Application.Environment.CloseConfirmation;
        await fixture.TakeUpdatesAsync();

        await fixture.RunAsync(() => { confirmation.SetEnabled("a", true); confirmation.SetEnabled("b", true); confirmation.SetEnabled("a", false); });
        var enabled = await fixture.TakeUpdatesAsync();
        await fixture.RunAsync(() => confirmation.SetEnabled("b", false));
        var disabled = await fixture.TakeUpdatesAsync();

        Assert.True((bool)Module(enabled)["payload"]!["enabled"]!);
        Assert.False((bool)Module(disabled)["payload"]!["enabled"]!);
    }
}
