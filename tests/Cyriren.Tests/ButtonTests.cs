using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class ButtonTests(PlatformFixture fixture)
{
    [Fact]
    public async Task AButtonIsBusyWhileItsAsyncActionRunsAndIgnoresClicksMeanwhile()
    {
        var (runs, done) = (0, new TaskCompletionSource());
        var button = new Button("Загрузить") { AsyncActionDelegate = () => { runs++; return done.Task; } };
        await fixture.ShowAsync(new TestPage(button));
        var id = PlatformFixture.ViewId(button);

        var busy = PlatformFixture.States(await fixture.ClickAsync(id))[id]!;
        await fixture.ClickAsync(id);
        await fixture.RunAsync(done.SetResult);
        var idle = PlatformFixture.States(await fixture.TakeUpdatesAsync())[id]!;

        Assert.Equal(1, runs);
        Assert.True((bool)busy["progress"]!);
        Assert.False((bool)idle["progress"]!);
    }

    [Fact]
    public async Task PushHoverAndComboButtonsRunTheirActionsOnClick()
    {
        var ran = new List<string>();
        var push = new PushButton(IconType.Star);
        var hover = new HoverButton(IconType.Cross) { AsyncActionDelegate = async () => ran.Add("hover") };
        var combo = new ComboButton(IconType.Dots);
        combo.Buttons.Add(new Button("Копировать") { ActionDelegate = () => ran.Add("combo") });
        await fixture.ShowAsync(new TestPage(push, hover, combo));

        await fixture.ClickAsync(PlatformFixture.ViewId(push));
        await fixture.ClickAsync(PlatformFixture.ViewId(hover));
        await fixture.ClickAsync(PlatformFixture.ViewId(combo.ItemsView.Items[0]));

        Assert.True(push.Pushed);
        Assert.Equal(["hover", "combo"], ran);
    }
}
