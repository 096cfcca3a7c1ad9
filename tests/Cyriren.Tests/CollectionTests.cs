using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

sealed class FruitEditPage : EditFormPage
{
    public FruitEditPage(Fruit model)
    {
        Title = "Фрукт";
        Model = model;
    }
}

[Collection("Platform")]
public class CollectionTests(PlatformFixture fixture)
{
    [Fact]
    public async Task ACollectionViewerShowsItsModelsSortedAndOpensTheClickedOne()
    {
        var viewer = new CollectionViewer<Fruit> { CreateItemViewPageDelegate = x => new TestPage { Title = x.Name } };
        viewer.RegisterItemBuilder(x => new Cyriren.Presentation.Elements.CommonItems.TextItem<Fruit>(x, y => y.Name));
        viewer.Data.Fill(new("слива"), new("яблоко"), new("груша"), new("абрикос"));
        viewer.Sorting.AddSortLevel(x => { x.Name = "Название"; x.CompareItemsDelegate = (a, b) => string.Compare(a.Name, b.Name); });
        var states = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(viewer)));

        var items = await fixture.RunAsync(() => viewer.ItemsView.Items.ToList());
        var pear = items.Single(x => x.Model is Fruit { Name: "груша" });
        var clicked = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(pear)));

        Assert.Equal(new[] { "абрикос", "груша", "слива", "яблоко" }, items.Select(x => ((Fruit)x.Model).Name));
        Assert.Equal(new[] { "абрикос", "груша", "слива", "яблоко" }, states.Values.Where(x => (string?)x?["component"] == "Typography" && (string?)x["variant"] == "Body").Select(x => (string)x!["text"]!));
        Assert.Equal(pear.Model, viewer.SelectedItem);
        Assert.True((bool)clicked[PlatformFixture.ViewId(pear)]!["selected"]!);
        Assert.Contains(clicked.Values, x => (string?)x?["text"] == "груша" && (string?)x["variant"] == "Heading");
    }

    [Fact]
    public async Task ACollectionViewerShowsItsGroupsAndAClickTogglesAGroup()
    {
        var viewer = new CollectionViewer<Fruit>();
        viewer.RegisterItemBuilder(x => new Cyriren.Presentation.Elements.CommonItems.TextItem<Fruit>(x, y => y.Name));
        viewer.Data.Fill(new("слива"), new("яблоко"), new("груша"));
        viewer.Grouping.AddTitleOnlyGroupLevel(x => { x.ExpandingBehaviour = GroupLevelExpandingBehaviour.AllGroupsExpandedInitially; x.GetItemGroupTitleDelegate = y => y.Name.Length > 5 ? "длинные" : "короткие"; });
        await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(viewer)));
        Task<string[]> RowsAsync() => fixture.RunAsync(() => viewer.ItemsView.Items.Select(x => x.Model is Group g ? g.Title : ((Fruit)x.Model).Name).ToArray());
        var rows = await RowsAsync();

        var shortGroup = await fixture.RunAsync(() => viewer.ItemsView.Items.First(x => x.Model is Group { Title: "короткие" }));
        await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(shortGroup)));

        Assert.Equal(new[] { "длинные", "яблоко", "короткие", "слива", "груша" }, rows);
        Assert.Equal(new[] { "длинные", "яблоко", "короткие" }, await RowsAsync());
    }

    [Fact]
    public async Task ACollectionEditorAddsAnItemThroughItsEditPageAndMovesAndRemovesItemsByTheirButtons()
    {
        Fruit apple = new("яблоко"), pear = new("груша"), plum = new("слива"), added = new("новый");
        var editor = new CollectionEditor<Fruit>("Фрукты") { Items = { apple, pear, plum }, CreateItemEditPageDelegate = x => new FruitEditPage(x ?? added) };
        await fixture.ShowAsync(new TestPage(editor));

        var opened = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(editor.NewItem)));
        // Moving re-adds the items from the moved one on, and their buttons are made anew.
        Task<int> ButtonAsync(Fruit model, int index) =>
            fixture.RunAsync(() => PlatformFixture.ViewId(editor.ItemsView.Items.Single(x => x.Model == model).ActionButtons[index]));
        await fixture.ClickAsync(await ButtonAsync(apple, 1));
        await fixture.ClickAsync(await ButtonAsync(plum, 2));

        Assert.Contains(opened.Values, x => (string?)x?["text"] == "Фрукт" && (string?)x["variant"] == "Heading");
        Assert.Equal(new[] { pear, apple, added }, editor.Items);
    }

    [Fact]
    public async Task AnEditedRowOfACollectionEditorTakesTheValuesOfItsEditPage()
    {
        TeaForm? form = null;
        var editor = new CollectionEditor<Tea>("Напитки") { Items = { new(1, "чай"), new(2, "кофе") }, CreateItemEditPageDelegate = x => form = new TeaForm(x) };
        editor.RegisterItemBuilder(x => new Cyriren.Presentation.Elements.CommonItems.TextItem<Tea>(x, y => y.Name));
        await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(editor)));

        await fixture.ClickAsync(await fixture.RunAsync(() => PlatformFixture.ViewId(editor.ItemsView.Items[0])));
        await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(form!.Name)}},"type":"Change","data":"чай зелёный"}""");
        var states = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(form.SaveButton)));

        Assert.Equal(new[] { "чай зелёный", "кофе" }, editor.Items.Select(x => x.Name));
        Assert.Contains(states.Values, x => (string?)x?["text"] == "чай зелёный");
    }
}
