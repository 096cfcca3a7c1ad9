using System.Text.Json.Nodes;
using Cyriren.Platform;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

sealed class TestPage : FormPage
{
    public TestPage(params Element[] content)
    {
        Title = "Тест";
        foreach (var element in content)
            Content.Add(element);
    }
}

[Collection("Platform")]
public class ApplicationTests(PlatformFixture fixture)
{
    [Fact]
    public void TheFullStateHoldsTheRootLayoutAndItsNavigation()
    {
        var state = fixture.FullState;
        var root = state["0"]!;
        var main = state[root["content"]![0]!.ToString()]!;
        var navigation = state[main["navigation"]!.ToString()]!;

        Assert.Equal("RootLayout", (string)root["component"]!);
        Assert.Equal("Cyriren", (string)root["title"]!);
        Assert.Equal("MainLayout", (string)main["component"]!);
        Assert.Equal(new[] { "Главная", "Заметки" },
            navigation["content"]!.AsArray().Select(x => (string)state[x!.ToString()]!["text"]!));
    }

    [Fact]
    public async Task ClickingANavigationButtonShowsItsPage()
    {
        var items = await fixture.RunAsync(() => fixture.Application.RootPage.NavigationButtons
            .ToDictionary(x => x.Text, x => PlatformFixture.ViewId(x)));

        var states = PlatformFixture.States(await fixture.ClickAsync(items["Заметки"]));
        await fixture.ClickAsync(items["Главная"]);

        var main = states.Values.Single(x => (string?)x?["component"] == "MainLayout")!;
        var page = states[(int)main["details"]!]!;
        var title = states[(int)states[(int)page["header"]!]!["title"]!]!;
        Assert.Equal("Заметки", (string)title["text"]!);
        Assert.True((bool)states[items["Заметки"]]!["selected"]!);
    }

    [Fact]
    public async Task AMainTimerCallbackRunsOnTheMainThreadAndItsChangeArrivesAsAnUpdate()
    {
        var label = new Label("0");
        await fixture.ShowAsync(new TestPage(label));
        var ran = new TaskCompletionSource<bool>();

        Timer.Main.ScheduleAction(() =>
        {
            label.Text = "1";
            ran.SetResult(((MainThreadDispatcher)Service<IMainThreadDispatcher>.GetInstance()).IsMainThread);
        }, 10);

        Assert.True(await ran.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        var states = PlatformFixture.States(await fixture.TakeUpdatesAsync());
        Assert.Equal("1", (string)states[PlatformFixture.ViewId(label)]!["text"]!);
    }

    [Fact]
    public async Task APropertyChangeReachesTheClientUntilTheViewIsUnbound()
    {
        var label = new Label("0");
        var page = new TestPage(label);
        await fixture.ShowAsync(page);
        var id = PlatformFixture.ViewId(label);

        await fixture.RunAsync(() => label.Text = "1");
        var changed = PlatformFixture.States(await fixture.TakeUpdatesAsync());
        await fixture.RunAsync(() => page.Content.Remove(label));
        var removed = PlatformFixture.States(await fixture.TakeUpdatesAsync());
        await fixture.RunAsync(() => label.Text = "2");

        Assert.Equal("1", (string)changed[id]!["text"]!);
        Assert.True(removed.ContainsKey(id) && removed[id] == null);
        Assert.Empty(await fixture.TakeUpdatesAsync());
    }

    [Fact]
    public async Task ADeepLinkTakenByThePlatformReachesTheRootPageWithItsPathsSegmentsAndAnswersWithThePageItOpened()
    {
        var root = fixture.Application.RootPage;
        // The handler looks the order up (here: waits) before it opens the order's page.
        await fixture.RunAsync(() => root.DeepLinkHandlingDelegate = x => { Thread.Sleep(20); root.Navigation.ShowPageOverRoot(new TestPage { Title = string.Join(" ", x) }); });
        await fixture.TakeUpdatesAsync();

        var states = PlatformFixture.States(JsonNode.Parse(await fixture.Platform.HandleDeepLinkAsync("orders/3"))!.AsArray());

        Assert.Contains(states.Values, x => (string?)x?["text"] == "orders 3");
    }

    [Fact]
    public void OnlyTheHostsOfTheLicenceAreServed()
    {
        Assert.True(fixture.Platform.IsAllowedHost("localhost"));
        Assert.True(fixture.Platform.IsAllowedHost("127.0.0.1"));
        Assert.False(fixture.Platform.IsAllowedHost("example.org"));
    }
}
