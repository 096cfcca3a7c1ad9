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
        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(badges, space, html)));

        Assert.Equal("Box", (string)states[PlatformFixture.ViewId(badges)]!["component"]!);
        Assert.Equal("Badge", (string)states[PlatformFixture.ViewId(badges[0])]!["component"]!);
        Assert.Equal("Box", (string)states[PlatformFixture.ViewId(space)]!["component"]!);
        Assert.Equal("Html", (string)states[PlatformFixture.ViewId(html)]!["component"]!);
        Assert.Equal("<b>жирный</b>", (string)states[PlatformFixture.ViewId(html)]!["value"]!);
    }
}
