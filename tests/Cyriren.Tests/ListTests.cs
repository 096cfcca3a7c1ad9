using System.Text.Json.Nodes;
using Cyriren.Messaging;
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

sealed class FruitFilterPage : FilterPage<List<string>>
{
    public TextInput Text { get; } = new("Фрукт");

    public FruitFilterPage()
    {
        Content.Add(Text);
        SetupDelegate = () => Text.Value = Model[0];
        UpdateModelDelegate = () => Model[0] = Text.Value;
    }

    protected override List<string> CreateEmptyFilterModel() => ["груша"];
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
    public async Task AListPageLoadsPagesOnScrollingToTheBottomSearchesSortsAndGroups()
    {
        var page = new FruitsPage(Load);
        page.DataSource.SetupPaging(3);
        await SettleAsync(fixture, await fixture.ShowAsync(page));
        var first = await ShownTextsAsync(fixture, page);

        var next = await SettleAsync(fixture, JsonNode.Parse(await fixture.Platform.HandleEventAsync(
            $$"""{"id":{{(int)IdEncoders.Scroll.Encode(page.BindedView.Id)}},"type":"ReachBottom"}"""))!.AsArray());
        var texts = await ShownTextsAsync(fixture, page);
        await fixture.RunAsync(() => page.Filtering.SearchPattern = "ш");
        await SettleAsync(fixture);
        var found = await ShownTextsAsync(fixture, page);
        await fixture.RunAsync(() => page.DataSource.Sorting.AddSortLevel(x => { x.Name = "Название"; x.CompareItemsDelegate = string.CompareOrdinal; }));
        await SettleAsync(fixture);
        var sorted = await ShownTextsAsync(fixture, page);
        await fixture.RunAsync(() => page.DataSource.Grouping.AddTitleOnlyGroupLevel(x => x.GetItemGroupTitleDelegate = y => y[..1]));
        await SettleAsync(fixture);

        Assert.Equal(Fruits[..3], first);
        Assert.Equal(2, next.Values.Count(x => (string?)x?["component"] == "Plate"));
        Assert.Equal(Fruits, texts);
        Assert.Equal(new[] { "груша", "вишня" }, found);
        Assert.Equal(new[] { "вишня", "груша" }, sorted);
        Assert.Equal(["в", "г"], await fixture.RunAsync(() => page.ItemsView.Items.Select(x => x.Model).OfType<Group>().Select(x => x.Title).ToArray()));
    }

    [Fact]
    public async Task ASortedPagedListIsSortedAsAWhole()
    {
        var page = new FruitsPage(Load);
        page.DataSource.SetupPaging(3);
        page.DataSource.Sorting.AddSortLevel(x => { x.Name = "Название"; x.CompareItemsDelegate = string.CompareOrdinal; });
        await SettleAsync(fixture, await fixture.ShowAsync(page));

        Assert.Equal(Fruits.Order(StringComparer.Ordinal), await ShownTextsAsync(fixture, page));
    }

    [Fact]
    public async Task AFilterPageOpenedFromTheSearchPanelFiltersTheListUntilItIsReset()
    {
        var page = new FruitsPage(request =>
            Task.FromResult(Fruits.Where(x => request.FilterModel is not List<string> filter || x == filter[0]).ToList()));
        page.Filtering.SetupSearchStringFilter();
        page.Filtering.CreateFilterPageDelegate = () => new FruitFilterPage();
        page.Filtering.ShowFilterPanel();
        await SettleAsync(fixture, await fixture.ShowAsync(page));
        var button = page.SearchPanel.FilterButton;

        // The form opens from an empty model, which its setup shows.
        var opened = await SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(button)));
        var filter = (FruitFilterPage)page.SearchPanel.FilterPanel.Page;
        var text = PlatformFixture.ViewId(filter.Text);
        await fixture.Platform.HandleEventAsync($$"""{"id":{{text}},"type":"Change","data":"вишня"}""");
        var searched = await SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(filter.SearchButton)));
        var found = await ShownTextsAsync(fixture, page);
        await fixture.ClickAsync(PlatformFixture.ViewId(button));
        var reopened = await SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(((FruitFilterPage)page.SearchPanel.FilterPanel.Page).ResetButton)));

        Assert.Equal("груша", (string)opened[text]!["value"]!);
        Assert.Equal(["вишня"], found);
        Assert.True((bool)searched[PlatformFixture.ViewId(button)]!["attention"]!);
        Assert.Equal(Fruits, await ShownTextsAsync(fixture, page));
        Assert.False((bool)reopened[PlatformFixture.ViewId(button)]!["attention"]!);
    }

    [Fact]
    public async Task AFilterButtonWithoutAFilterPageLeavesTheListShown()
    {
        var page = new FruitsPage(Load);
        page.Filtering.CreateFilterPageDelegate = () => null!;
        page.Filtering.ShowFilterPanel();
        await SettleAsync(fixture, await fixture.ShowAsync(page));

        await fixture.ClickAsync(PlatformFixture.ViewId(page.SearchPanel.FilterButton));
        await fixture.ClickAsync(PlatformFixture.ViewId(page.SearchPanel.FilterButton));

        Assert.False(await fixture.RunAsync(() => page.ItemsView.IsHidden()));
    }

    [Fact]
    public async Task ASearchStartedWhileTheFirstLoadWaitsShowsWhatItFound()
    {
        var (first, search) = (new TaskCompletionSource(), new TaskCompletionSource());
        var page = new FruitsPage(async request =>
        {
            await (request.SearchPattern == null ? first.Task : search.Task.WaitAsync(request.CancellationToken));
            return await Load(request);
        });
        await fixture.ShowAsync(page);

        await fixture.RunAsync(() => page.Filtering.SearchPattern = "ш");
        await SettleAsync(fixture);
        // The first load ends after the search has started, and the search ends last.
        first.SetResult();
        await SettleAsync(fixture);
        search.SetResult();
        await SettleAsync(fixture);

        Assert.Equal(new[] { "груша", "вишня" }, await ShownTextsAsync(fixture, page));
    }

    [Fact]
    public async Task ATokenOfTheFlexFilterNarrowsTheLoadUntilItIsClosed()
    {
        var page = new FruitsPage(request => Load(request).ContinueWith(x =>
            x.Result.Where(y => request.GetTokens().All(z => y.Contains((string)z.Value))).ToList()));
        var token = new Token<string>("ш", new TokenType("буква")) { Text = "ш" };
        page.Filtering.SetupRemoteFlexFilter(x => x.InitialTokens.Add(token));
        page.Filtering.ShowFilterPanel();
        var shown = await SettleAsync(fixture, await fixture.ShowAsync(page));
        var filtered = await ShownTextsAsync(fixture, page);

        await SettleAsync(fixture, JsonNode.Parse(await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(token)}},"type":"ActionClick"}"""))!.AsArray());

        Assert.Contains(shown.Values, x => (string?)x?["component"] == "Tag" && (string?)x["text"] == "ш");
        Assert.Equal(new[] { "груша", "вишня" }, filtered);
        Assert.Equal(Fruits, await ShownTextsAsync(fixture, page));
    }

    [Fact]
    public async Task ADateOrPeriodPickedInATokenSelectorBecomesAFlexFilterTokenAndLeavesThePicker()
    {
        var page = new FruitsPage(Load);
        page.Filtering.SetupRemoteFlexFilter(_ => { });
        page.Filtering.ShowFilterPanel();
        await SettleAsync(fixture, await fixture.ShowAsync(page));
        var type = new TokenType("дата");
        var date = new DateTokenPicker { BuildTokenDelegate = x => new Token<DateOnly>(x, type) };
        var period = new DatePeriodTokenPicker { BuildTokenDelegate = x => new Token<DatePeriod>(x, type) };
        // Nothing public puts a picker in a selector, and a new token rebuilds the selectors, so
        // the test places each picker in a selector of its own by hand.
        Task<Dictionary<int, JsonObject?>> PlaceAsync(Element picker) => fixture.RunAsync(() =>
        {
            var selector = new SearchTokenSelector(type);
            picker.Parent = selector;
            page.FlexFilterPanel.Selectors.Add(selector);
        }).ContinueWith(_ => SettleAsync(fixture)).Unwrap();

        var dateShown = await PlaceAsync(date);
        var dateId = PlatformFixture.ViewId(date);
        await fixture.Platform.HandleEventAsync($$"""{"id":{{dateId}},"type":"Change","data":"2026-01-05"}""");
        await SettleAsync(fixture);
        var periodShown = await PlaceAsync(period);
        var periodId = PlatformFixture.ViewId(period);
        await fixture.Platform.HandleEventAsync($$$"""{"id":{{{periodId}}},"type":"Change","data":{"from":"2026-01-05T00:00:00","to":"2026-01-09T00:00:00"}}""");
        await SettleAsync(fixture);

        Assert.Equal("DatePicker", (string?)dateShown[dateId]!["component"]);
        Assert.Equal("DateRangePicker", (string?)periodShown[periodId]!["component"]);
        Assert.Equal(new object[] { new DateOnly(2026, 1, 5), new DatePeriod(new DateOnly(2026, 1, 5), new DateOnly(2026, 1, 9)) },
            await fixture.RunAsync(() => page.FlexFilterPanel.Tokens.Select(x => x.Value).ToArray()));
        Assert.Null(date.Value);
        Assert.Null(period.Value);
    }

    [Fact]
    public async Task AQueryTokenOfTheSearchEngineFilterFindsTheDocumentsItMatches()
    {
        var page = new FruitsPage(null!);
        var colour = new QueryTokenType("colour");
        page.Filtering.SetupSearchEngineFlexFilter(x =>
        {
            x.SearchContext = new FruitIndex();
            x.TokenNamesToLoad.Add("colour");
            x.ConvertDocumentToModelDelegate = FruitIndex.FruitOf;
            x.InitialTokens.Add(colour.GetToken(new Cyriren.Search.Queries.HasTokenQuery("colour", FruitIndex.Red.Id), "Красный"));
        });
        page.Filtering.ShowFilterPanel();
        await SettleAsync(fixture, await fixture.ShowAsync(page));

        Assert.Equal(new[] { "яблоко", "вишня" }, await ShownTextsAsync(fixture, page));
    }

    [Fact]
    public async Task AnInvertedQueryTokenIsAndedWithAPlainTokenOfItsTypeThatFollowsIt()
    {
        var page = new FruitsPage(null!);
        var colour = new QueryTokenType("colour");
        page.Filtering.SetupSearchEngineFlexFilter(x =>
        {
            x.SearchContext = new FruitIndex();
            x.TokenNamesToLoad.Add("colour");
            x.ConvertDocumentToModelDelegate = FruitIndex.FruitOf;
            var green = colour.GetToken(new Cyriren.Search.Queries.HasTokenQuery("colour", 3), "Зелёный");
            green.Inverse = true;
            x.InitialTokens.Add(green);
            x.InitialTokens.Add(colour.GetToken(new Cyriren.Search.Queries.HasTokenQuery("colour", FruitIndex.Red.Id), "Красный"));
        });
        page.Filtering.ShowFilterPanel();
        await SettleAsync(fixture, await fixture.ShowAsync(page));

        Assert.Equal(new[] { "яблоко", "вишня" }, await ShownTextsAsync(fixture, page));
    }

    [Fact]
    public async Task ExpandingAGroupOfALevelWithOneGroupExpandedCollapsesTheOtherOne()
    {
        var page = new FruitsPage(Load);
        page.DataSource.Grouping.AddTitleOnlyGroupLevel(x => { x.ExpandingBehaviour = GroupLevelExpandingBehaviour.AllGroupsExpandedInitially; x.GetItemGroupTitleDelegate = y => y.Length > 5 ? "длинные" : "короткие"; });
        page.DataSource.Grouping.AddTitleOnlyGroupLevel(x => { x.ExpandingBehaviour = GroupLevelExpandingBehaviour.OnlyOneGroupExpanded; x.GetItemGroupTitleDelegate = y => y[..1]; });
        await SettleAsync(fixture, await fixture.ShowAsync(page));
        var items = await fixture.RunAsync(() => page.ItemsView.Items.ToArray());
        var (expanded, other) = (items.Single(x => x.Model is Group { Title: "в" }), items.Single(x => x.Model is Group { Title: "с" }));

        await SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(other)));

        Assert.Equal([false, true], new[] { expanded, other }.Select(x => ((Group)x.Model).Expanded));
    }

    [Fact]
    public async Task AModelAddedToAListThatItsGroupingReordersIsShownOnceWithTheOthers()
    {
        var descending = false;
        var page = new FruitsPage(Load);
        page.DataSource.Grouping.AddCustomBehaviourGroupLevel<string>(x => x.GroupDelegate = items =>
            [Tuple.Create<string, List<string>>(null!, (descending ? items.OrderDescending(StringComparer.Ordinal) : items.Order(StringComparer.Ordinal)).ToList())]);
        await SettleAsync(fixture, await fixture.ShowAsync(page));

        await fixture.RunAsync(() => { descending = true; page.DataSource.Add("абрикос"); });
        await SettleAsync(fixture);

        Assert.Equal(Fruits.Append("абрикос").OrderDescending(StringComparer.Ordinal), await ShownTextsAsync(fixture, page));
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

sealed record Fruit(string Name);

sealed class FruitBasketPage : ListPage<Fruit>
{
    public FruitBasketPage(Func<Fruit, Item<Fruit>>? buildItem, params Fruit[] fruits)
    {
        Title = "Корзина";
        DataSource.Fill(fruits);
        RegisterBuildItemDelegate(buildItem ?? (x => new Cyriren.Presentation.Elements.CommonItems.TextItem<Fruit>(x, y => y.Name)));
    }
}

/// <summary>
/// A model that stays the same model (equal) when its name changes.
/// </summary>
sealed record Tea(int Id, string Name)
{
    public bool Equals(Tea? other) => other?.Id == Id;

    public override int GetHashCode() => Id;
}

sealed class TeaForm : EditFormPage
{
    public TeaForm(Tea tea)
    {
        Title = "Чай";
        (Model, EditMode) = (tea, EditMode.Update);
    }

    public TextInput Name { get; } = new("Название");

    public override void UpdateModel() => Model = (Tea)Model with { Name = Name.Text };
}

[Collection("Platform")]
public class ModelManagerTests(PlatformFixture fixture)
{
    [Fact]
    public async Task ItemsFollowTheirModelsSavedByAFormOrDeletedAndAnItemFieldShowsItsEmptyText()
    {
        Tea black = new(1, "чай"), coffee = new(2, "кофе");
        var viewer = new CollectionViewer<Tea>();
        viewer.RegisterItemBuilder(x => new Cyriren.Presentation.Elements.CommonItems.TextItem<Tea>(x, y => y.Name));
        viewer.Data.Fill(black, coffee);
        var shown = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(viewer, new ItemField<Tea>("Напиток") { EmptyText = "Не выбран" })));
        var coffeeId = await fixture.RunAsync(() => PlatformFixture.ViewId(viewer.ItemsView.Items.Single(x => x.Model == coffee)));
        var form = new TeaForm(black) { SaveDelegate = () => Task.CompletedTask };
        await fixture.ShowAsync(form);

        await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(form.Name)}},"type":"Change","data":"чай зелёный"}""");
        var saved = await fixture.ClickAsync(PlatformFixture.ViewId(form.SaveButton));
        await fixture.RunAsync(() => ModelManager.PublishModelDeleted(coffee));
        var states = await ListTests.SettleAsync(fixture, saved);

        Assert.Contains(shown.Values, x => (string?)x?["text"] == "Не выбран");
        Assert.Contains(states.Values, x => (string?)x?["text"] == "чай зелёный");
        Assert.Null(states[coffeeId]);
    }

    [Fact]
    public async Task AListFollowsModelsPublishedAsCreatedUpdatedAndDeleted()
    {
        Fruit apple = new("яблоко"), pear = new("груша"), plum = new("слива"), ripePear = new("спелая груша");
        var page = new FruitBasketPage(null, apple, pear);
        await fixture.ShowAsync(page);
        var pearId = await fixture.RunAsync(() => PlatformFixture.ViewId(page.GetModelItem(pear)));
        var tokens = new[]
        {
            MessageBus.SubscribeOn<Cyriren.Presentation.Messages.ModelCreatedMessage<Fruit>>(x => page.DataSource.Add(x.Model), true, SubscribtionCallingThread.MainThread),
            MessageBus.SubscribeOn<Cyriren.Presentation.Messages.ModelUpdatedMessage<Fruit>>(x => page.DataSource.Insert(page.DataSource.Models.Count, x.Model), true, SubscribtionCallingThread.MainThread),
            MessageBus.SubscribeOn<Cyriren.Presentation.Messages.ModelDeletedMessage<Fruit>>(x => page.DataSource.Remove(x.Model), true, SubscribtionCallingThread.MainThread),
        };

        await fixture.RunAsync(() =>
        {
            ModelManager.PublishModelUpdated(null, plum);
            ModelManager.PublishModelUpdated(pear, ripePear);
            ModelManager.PublishModelDeleted(pear);
        });
        var states = await ListTests.SettleAsync(fixture);
        foreach (var token in tokens)
            MessageBus.Unsubscribe(token);

        var texts = states.Values.Where(x => (string?)x?["component"] == "Typography").Select(x => (string)x!["text"]!).ToList();
        Assert.Equal(new[] { "яблоко", "слива", "спелая груша" }, page.DataSource.Models.Select(x => x.Name));
        Assert.Contains("слива", texts);
        Assert.Contains("спелая груша", texts);
        Assert.Null(states[pearId]);
    }
}

[Collection("Platform")]
public class ItemTests(PlatformFixture fixture)
{
    [Fact]
    public async Task AnItemBuiltFromAModelRunsItsHoverButtonAndOpensItsPageOnAClick()
    {
        Fruit apple = new("яблоко"), pear = new("груша");
        var eaten = new List<Fruit>();
        var page = new FruitBasketPage(x => new Cyriren.Presentation.Elements.CommonItems.TextItem<Fruit>(x, y => y.Name)
        {
            HoverButtons = { new HoverButton(IconType.Briefcase) { ActionDelegate = () => eaten.Add(x) } },
        }, apple, pear) { CreateItemPageDelegate = x => new TestPage(new Label(x.Name)) { Title = x.Name } };
        await fixture.ShowAsync(page);
        var item = await fixture.RunAsync(() => page.GetModelItem(pear));

        await fixture.ClickAsync(PlatformFixture.ViewId(item.HoverButtons[0]));
        var opened = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(item)));

        Assert.Equal(new[] { pear }, eaten);
        Assert.True(item.Selected);
        Assert.Contains(opened.Values, x => (string?)x?["text"] == "груша" && (string?)x["variant"] == "Heading");
    }
}

/// <summary>
/// The application's search index over a few coloured fruits: each document is a fruit with a colour token.
/// </summary>
sealed class FruitIndex : Cyriren.Search.ISearchIndex
{
    internal sealed record SearchToken(string Name, long Id, object? Value, string? StringValue) : Cyriren.Search.ISearchToken;

    sealed record Document(string Fruit, SearchToken Colour) : Cyriren.Search.IDocument
    {
        public IEnumerable<Cyriren.Search.ISearchToken> GetTokens(string tokenName) => tokenName == Colour.Name ? [Colour] : [];
    }

    sealed class Definitions : List<Cyriren.Search.ITokenDefinition>, Cyriren.Search.ITokenDefinitionList
    {
        public Cyriren.Search.ITokenDefinition? this[string name] => null;
    }

    internal static readonly SearchToken Red = new("colour", 1, "red", "Красный");

    static readonly Document[] Documents = [new("яблоко", Red), new("груша", new("colour", 2, "yellow", "Жёлтый")), new("вишня", Red)];

    public Task<Cyriren.Search.ITokenDefinitionList> LoadTokenDefinitions(CancellationToken cancellation = default) =>
        Task.FromResult<Cyriren.Search.ITokenDefinitionList>(new Definitions());

    public Task<IReadOnlyCollection<Cyriren.Search.ITokensList>> GetTokensByNames(Cyriren.Search.GetTokensByNamesRequest request, CancellationToken cancellation = default) =>
        Task.FromResult<IReadOnlyCollection<Cyriren.Search.ITokensList>>([]);

    public Task<IReadOnlyCollection<Cyriren.Search.ITokensList>> SearchTokens(Cyriren.Search.SearchTokensRequest request, CancellationToken cancellation = default) =>
        Task.FromResult<IReadOnlyCollection<Cyriren.Search.ITokensList>>([]);

    public Task<IReadOnlyCollection<Cyriren.Search.IDocument>> SearchDocuments(Cyriren.Search.SearchDocumentsRequest request, CancellationToken cancellation = default) =>
        Task.FromResult<IReadOnlyCollection<Cyriren.Search.IDocument>>(Documents.Where(x => request.SearchQuery?.Matches(x) != false).ToList());

    internal static string FruitOf(Cyriren.Search.IDocument document) => ((Document)document).Fruit;
}
