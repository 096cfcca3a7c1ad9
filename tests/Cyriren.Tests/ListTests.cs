using System.Text.Json.Nodes;
using Cyriren.Platform;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

sealed class FruitsPage : ListPage<string>
{
    public FruitsPage(Func<DataRequest, Task<List<string>>> load)
    {
        Title = "Фрукты";
        DataSource.LoadAsyncDelegate = load;
    }
}

[Collection("Platform")]
public class ListTests(PlatformFixture fixture)
{
    static readonly string[] Fruits = ["яблоко", "груша", "слива", "вишня", "персик"];

    static Task<List<string>> Load(DataRequest request) =>
        Task.FromResult(Fruits.Where(x => request.SearchPattern == null || x.Contains(request.SearchPattern))
            .Skip(request.StartIndex).Take(request.RequestedCount).ToList());

    /// <summary>
    /// The states the client gets until the async loads are over.
    /// </summary>
    internal static async Task<Dictionary<int, JsonObject?>> SettleAsync(PlatformFixture fixture, JsonArray? first = null)
    {
        var states = first != null ? PlatformFixture.States(first) : new();
        for (var i = 0; i < 10; i++)
        {
            await Task.Delay(30);
            foreach (var x in PlatformFixture.States(await fixture.TakeUpdatesAsync()))
                states[x.Key] = x.Value;
        }
        return states;
    }

    /// <summary>
    /// The texts of the items that the items view shows, in order.
    /// </summary>
    static Task<string[]> ShownTextsAsync(PlatformFixture fixture, ListPage page) =>
        fixture.RunAsync(() => page.ItemsView.Items.Select(x => ((Cyriren.Presentation.Elements.CommonItems.TextItem<object>)x).Text.Text).ToArray());

    [Fact]
    public async Task AListPageLoadsPagesOnScrollingToTheBottomAndSearches()
    {
        var page = new FruitsPage(Load);
        page.DataSource.SetupPaging(2);
        var first = await SettleAsync(fixture, await fixture.ShowAsync(page));

        await fixture.Platform.HandleEventAsync($$"""{"id":{{(int)IdEncoders.Scroll.Encode(page.BindedView.Id)}},"type":"ReachBottom"}""");
        var next = await SettleAsync(fixture);
        var texts = await ShownTextsAsync(fixture, page);
        await fixture.RunAsync(() => page.SearchPattern = "ш");
        await SettleAsync(fixture);

        Assert.Equal(2, first.Values.Count(x => (string?)x?["component"] == "Plate"));
        Assert.Equal(2, next.Values.Count(x => (string?)x?["component"] == "Plate"));
        Assert.Equal(Fruits[..4], texts);
        Assert.Equal(new[] { "груша", "вишня" }, await ShownTextsAsync(fixture, page));
    }

    [Fact]
    public async Task AnEmptyResultShowsTheEmptyViewAndAFailingLoadTheErrorView()
    {
        var empty = new FruitsPage(_ => Task.FromResult(new List<string>()));
        var states = await SettleAsync(fixture, await fixture.ShowAsync(empty));
        var emptyShown = states.ContainsKey(PlatformFixture.ViewId(empty.ItemsView.EmptyContent));

        var failing = new FruitsPage(_ => throw new InvalidOperationException("нет связи"));
        var failed = await SettleAsync(fixture, await fixture.ShowAsync(failing));
        var shown = failed.Values.Single(x => (string?)x?["component"] == "Box" && x["content"]!.AsArray().Any(y => (int)y! == PlatformFixture.ViewId(failing.ItemsView.ErrorContent)))!;

        Assert.True(emptyShown);
        Assert.DoesNotContain(PlatformFixture.ViewId(failing.ItemsView.EmptyContent), shown["content"]!.AsArray().Select(x => (int)x!));
    }
}
