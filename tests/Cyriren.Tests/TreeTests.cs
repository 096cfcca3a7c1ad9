using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

sealed class ProductsPage : TreePage<string>
{
    public ProductsPage(Func<TreeViewRequest, IEnumerable<string>> roots, Func<TreeViewRequest, Task>? loaded = null)
    {
        Title = "Продукты";
        DataSource.SetupDefferedLoadingTree(x =>
        {
            x.LoadRootsDelegate = async request => { await (loaded?.Invoke(request) ?? Task.CompletedTask); return roots(request); };
            x.LoadChildrenDelegate = (_, _) => Task.FromResult<IEnumerable<string>>([]);
        });
    }
}

[Collection("Platform")]
public class TreeTests(PlatformFixture fixture)
{
    static readonly Dictionary<string, string[]> Children = new()
    {
        ["Фрукты"] = ["яблоко", "груша"],
        ["Овощи"] = ["морковь"],
    };

    [Fact]
    public async Task ATreeViewerLoadsChildrenWhenANodeIsExpandedAndSelectsAClickedNode()
    {
        var asked = new List<string>();
        var tree = new TreeViewer<string>("Продукты");
        tree.DataSource.SetupDefferedLoadingTree(x =>
        {
            x.LoadRootsDelegate = _ => Task.FromResult<IEnumerable<string>>(Children.Keys);
            x.LoadChildrenDelegate = (model, _) => { asked.Add(model); return Task.FromResult<IEnumerable<string>>(Children.GetValueOrDefault(model, [])); };
            x.HasChildrenDelegate = model => Children.ContainsKey(model);
        });
        tree.CreateItemPageDelegate = x => new TestPage { Title = x };
        var shown = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(tree)));
        Task<List<TreeNodeItem>> ItemsAsync() => fixture.RunAsync(() => tree.TreeView.ItemsView.Items.Cast<TreeNodeItem>().ToList());
        var roots = await ItemsAsync();

        var expanded = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(roots[0].Indicator.ExpandButton)));
        var items = await ItemsAsync();
        var clicked = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(items[2])));

        Assert.Equal(new[] { "Фрукты", "Овощи" }, roots.Select(x => x.Model.Model));
        Assert.Equal(new[] { "Фрукты" }, asked);
        Assert.Equal(new[] { "Фрукты", "яблоко", "груша", "Овощи" }, items.Select(x => x.Model.Model));
        Assert.Contains(expanded.Values, x => (string?)x?["text"] == "груша");
        Assert.Equal("груша", tree.TreeView.SelectedItem);
        Assert.Contains(clicked.Values, x => (string?)x?["text"] == "груша" && (string?)x["variant"] == "Heading");
    }

    [Fact]
    public async Task AParentChildTreeShowsTheModelsWithoutAParentAsItsRoots()
    {
        var tree = new TreeViewer<string>("Продукты");
        tree.DataSource.SetupParentChildTree(x =>
        {
            x.GetModelsDelegate = _ => ["Фрукты", "яблоко", "Овощи"];
            x.GetModelParentDelegate = model => model == "яблоко" ? "Фрукты" : null!;
        });
        await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(tree)));

        Assert.Equal(new[] { "Фрукты", "Овощи" }, await fixture.RunAsync(() => tree.TreeView.ItemsView.Items.Select(x => ((TreeNode)x.Model).Model).ToArray()));
    }

    [Fact]
    public async Task AClickOnTheModelItemOfATreeRowSelectsAndOpensTheRow()
    {
        var tree = new TreeViewer<string>("Продукты") { CreateItemPageDelegate = x => new TestPage { Title = x } };
        tree.DataSource.SetupDefferedLoadingTree(x => x.LoadRootsDelegate = _ => Task.FromResult<IEnumerable<string>>(Children.Keys));
        await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(tree)));
        var row = await fixture.RunAsync(() => (TreeNodeItem)tree.TreeView.ItemsView.Items[1]);

        var clicked = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(row.ModelItem)));

        Assert.Equal("Овощи", tree.TreeView.SelectedItem);
        Assert.True(row.Selected);
        Assert.Contains(clicked.Values, x => (string?)x?["text"] == "Овощи" && (string?)x["variant"] == "Heading");
    }

    [Fact]
    public async Task ATreePageShowsTheRootsThatMatchItsSearchPattern()
    {
        var page = new ProductsPage(request => Children.Keys.Where(x => request.SearchPattern == null || x.Contains(request.SearchPattern)));
        var shown = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(page));
        await fixture.RunAsync(() => page.Filtering.SearchPattern = "Ов");
        var found = await ListTests.SettleAsync(fixture);

        Assert.Equal(new[] { "Фрукты", "Овощи" }, shown.Values.Where(x => (string?)x?["variant"] == "Body").Select(x => (string)x!["text"]!));
        Assert.Equal(new[] { "Овощи" }, await fixture.RunAsync(() => page.TreeView.ItemsView.Items.Select(x => ((TreeNode)x.Model).Model).ToArray()));
        Assert.Contains(found.Values, x => x == null);
    }

    [Fact]
    public async Task ATreePageKeepsTheRootsOfItsNewestSearchWhenAnOlderSearchEndsLast()
    {
        var older = new TaskCompletionSource();
        var page = new ProductsPage(request => Children.Keys.Where(x => request.SearchPattern == null || x.Contains(request.SearchPattern)),
            request => request.SearchPattern == "Фр" ? older.Task : Task.CompletedTask);
        await ListTests.SettleAsync(fixture, await fixture.ShowAsync(page));
        await fixture.RunAsync(() => page.Filtering.SearchPattern = "Фр");
        await ListTests.SettleAsync(fixture);
        await fixture.RunAsync(() => page.Filtering.SearchPattern = "Ов");
        await ListTests.SettleAsync(fixture);

        older.SetResult();
        await ListTests.SettleAsync(fixture);

        Assert.Equal(new[] { "Овощи" }, await fixture.RunAsync(() => page.TreeView.ItemsView.Items.Select(x => ((TreeNode)x.Model).Model).ToArray()));
    }

    [Fact]
    public async Task ATreePageShowsItsLoadingStateUntilItsRootsAreLoaded()
    {
        var loaded = new TaskCompletionSource();
        var page = new ProductsPage(_ => Children.Keys, _ => loaded.Task);
        var shown = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(page));
        var loading = await fixture.RunAsync(() => page.IsLoading);
        loaded.SetResult();
        var done = await ListTests.SettleAsync(fixture);

        Assert.True(loading);
        Assert.Contains(shown.Values, x => (string?)x?["component"] == "DotsProgress");
        Assert.False(page.IsLoading);
        Assert.Equal(new[] { "Фрукты", "Овощи" }, done.Values.Where(x => (string?)x?["variant"] == "Body").Select(x => (string)x!["text"]!));
    }

    [Fact]
    public async Task ATreeRowLeavesTheTreeWhenItsModelIsDeleted()
    {
        var tree = new TreeViewer<string>("Города");
        tree.DataSource.SetupDefferedLoadingTree(x => x.LoadRootsDelegate = _ => Task.FromResult<IEnumerable<string>>(["Казань", "Пермь"]));
        await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(tree)));
        var rowId = await fixture.RunAsync(() => PlatformFixture.ViewId(tree.TreeView.ItemsView.Items[1]));

        await fixture.RunAsync(() => Cyriren.Presentation.ModelManager.PublishModelDeleted("Пермь"));
        var states = await ListTests.SettleAsync(fixture);

        Assert.Null(states[rowId]);
        Assert.Equal(new[] { "Казань" }, await fixture.RunAsync(() => tree.TreeView.ItemsView.Items.Select(x => ((TreeNode)x.Model).Model).ToArray()));
    }
}
