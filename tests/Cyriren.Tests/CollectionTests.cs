using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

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
}
