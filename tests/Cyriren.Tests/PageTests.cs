using System.Text.Json.Nodes;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class PageTests(PlatformFixture fixture)
{
    /// <summary>
    /// The main layout's last state in the messages.
    /// </summary>
    private static JsonObject MainLayout(JsonArray messages) =>
        PlatformFixture.States(messages).Values.Last(x => (string?)x?["component"] == "MainLayout")!;

    [Fact]
    public async Task PagesOpenOverAfterAndInsteadOfThePageAndClose()
    {
        var (a, b, c, d) = (new TestPage(), new TestPage(), new TestPage(), new TestPage());
        var shown = MainLayout(await fixture.ShowAsync(a));

        await fixture.RunAsync(() => a.Navigation.ShowPageAfter(b));
        var after = MainLayout(await fixture.TakeUpdatesAsync());
        await fixture.RunAsync(() => b.Navigation.ShowPageOver(c));
        var over = MainLayout(await fixture.TakeUpdatesAsync());
        var cId = PlatformFixture.ViewId(c);
        await fixture.RunAsync(() => c.Close());
        var closed = MainLayout(await fixture.TakeUpdatesAsync());
        var bId = PlatformFixture.ViewId(b);
        await fixture.RunAsync(() => b.Navigation.ShowPageInstead(d));
        var instead = MainLayout(await fixture.TakeUpdatesAsync());

        Assert.Equal(PlatformFixture.ViewId(a), (int)shown["details"]!);
        Assert.Equal(bId, (int)after["extraDetails"]!);
        Assert.Equal(cId, (int)over["extraDetails"]!);
        Assert.Equal(bId, (int)closed["extraDetails"]!);
        Assert.Equal(PlatformFixture.ViewId(d), (int)instead["extraDetails"]!);
        Assert.False(b.IsOpened || c.IsOpened);
    }

    [Fact]
    public async Task TheApplicationBarShowsTheLogoItsButtonsAndWarningAndGoesBack()
    {
        var bar = fixture.Application.Bar;
        var clicked = false;
        var button = new ApplicationBarButton("Справка") { ActionDelegate = () => clicked = true };
        var page = new TestPage();
        var shown = MainLayout(await fixture.ShowAsync(page));

        await fixture.RunAsync(() => { bar.Buttons.Add(button); bar.WarningMessage = "Нет связи"; });
        await fixture.RunAsync(() => fixture.Application.Logo.ExpandedNavigationBarImageSource = ImageSource.FromFile("/logo.png"));
        var states = PlatformFixture.States(await fixture.TakeUpdatesAsync());
        var topBar = states[(int)shown["topBar"]!]!;
        await fixture.RunAsync(() => fixture.Application.Logo.ExpandedNavigationBarImageSource = null);
        var buttonId = PlatformFixture.ViewId(button);
        await fixture.ClickAsync(buttonId);
        await fixture.ClickAsync(PlatformFixture.ViewId(bar.BackButton));
        await fixture.RunAsync(() => { bar.Buttons.Remove(button); bar.WarningMessage = null; });

        Assert.Equal("TopBar", (string)topBar["component"]!);
        Assert.Equal(buttonId, (int)topBar["rightContent"]![0]!);
        Assert.EndsWith("/logo.png", (string)states[(int)topBar["leftContent"]![0]!]!["src"]!);
        Assert.Contains(topBar["leftContent"]!.AsArray(), x => (string?)states.GetValueOrDefault((int)x!)?["text"] == "Нет связи");
        Assert.True(clicked);
        Assert.False(page.Active);
        Assert.Null(page.BindedView);
    }

    [Fact]
    public async Task ClosingANavigationPageClosesTheStackedPagesTopFirst()
    {
        var (order, report) = (new TestPage { Title = "Заказ №1" }, new TestPage { Title = "Отчёт" });
        var closed = new List<string>();
        order.Closed += (_, _) => closed.Add(order.Title);
        report.Closed += (_, _) => closed.Add(report.Title);
        await fixture.ShowAsync(order);
        await fixture.RunAsync(() => order.Navigation.ShowPageOver(report));

        await fixture.ClickAsync(PlatformFixture.ViewId(fixture.Application.Bar.BackButton));

        Assert.Equal(["Отчёт", "Заказ №1"], closed);
    }

    [Fact]
    public async Task AnApplicationBarComboButtonShowsWithItsItemsInAPopoverAndAPickSelects()
    {
        var bar = fixture.Application.Bar;
        var combo = new BarComboButton<string>("Филиал", PanelIconType.Sheet) { Items = ["Москва", "Тверь"] };
        await fixture.ShowAsync(new TestPage());
        await fixture.RunAsync(() => bar.Buttons.Add(combo));
        var states = await ListTests.SettleAsync(fixture);
        var (button, list) = (states[PlatformFixture.ViewId(combo)]!, (int)((Cyriren.Platform.View)combo.ItemsView.BindedView).HierrachyId);
        await fixture.ClickAsync(await fixture.RunAsync(() => PlatformFixture.ViewId(combo.ItemsView.Items.Single(x => (string)x.Model == "Тверь"))));
        var (picked, text) = await fixture.RunAsync(() => (combo.SelectedModel, combo.Text));
        await fixture.RunAsync(() => bar.Buttons.Remove(combo));

        Assert.Equal("TopBarItem", (string)button["component"]!);
        Assert.Equal(("Филиал", "Sheet"), ((string)button["text"]!, (string)button["icon"]!));
        Assert.Contains(states.Values, x => (string?)x?["component"] == "Popover" && x["content"]!.AsArray().Any(y => (int)y! == list));
        Assert.Equal(("Тверь", "Тверь"), (picked, text));
    }

    [Fact]
    public async Task ANumberBarComboButtonTakesNewItemsWithNothingPicked()
    {
        var combo = new BarComboButton<int>("Масштаб") { Items = [0, 100] };
        var (items, text) = await fixture.RunAsync(() => { combo.Items = [100, 200]; return (combo.Items, combo.Text); });

        Assert.Equal([100, 200], items);
        Assert.Equal("Масштаб", text);
    }

    [Fact]
    public async Task AChangedWarningStandsOnceInTheBar()
    {
        var bar = fixture.Application.Bar;
        var shown = MainLayout(await fixture.ShowAsync(new TestPage()));

        await fixture.RunAsync(() => { bar.WarningMessage = "Нет связи"; bar.WarningMessage = "Связь медленная"; });
        var states = PlatformFixture.States(await fixture.TakeUpdatesAsync());
        await fixture.RunAsync(() => bar.WarningMessage = null);

        Assert.Single(states[(int)shown["topBar"]!]!["leftContent"]!.AsArray(), x => (string?)states.GetValueOrDefault((int)x!)?["text"] == "Связь медленная");
    }

    [Fact]
    public async Task TheApplicationLogoIsLoadedFromItsStream()
    {
        var logo = fixture.Application.Logo;
        var loaded = new TaskCompletionSource<ContentSource>();
        logo.PropertyChanged += (_, _) =>
        {
            if (logo.CollapsedNavigationBarImageSource?.Source is ContentSource { LoadContentDelegate: null } source)
                loaded.TrySetResult(source);
        };

        await fixture.RunAsync(() => logo.CollapsedNavigationBarImageSource = ImageSource.FromStream(() => new MemoryStream([1, 2, 3])));

        Assert.Equal("AQID", (await loaded.Task.WaitAsync(TimeSpan.FromSeconds(5))).Data.DataBase64);
    }

    [Fact]
    public async Task AButtonOpensAUrlInANewTabAndPrintsAPdfOnTheClient()
    {
        var button = new Button("Печать")
        {
            ActionDelegate = () =>
            {
                Application.Current.OpenUrl("https://example.org/report", true);
                Application.Current.Print("/files/report.pdf");
            }
        };
        await fixture.ShowAsync(new TestPage(button));

        var commands = (await fixture.ClickAsync(PlatformFixture.ViewId(button)))
            .Where(x => (string)x!["type"]! == "module").Select(x => x!["data"]!).ToList();

        Assert.Equal(["Navigation", "PrintPdf"], commands.Select(x => (string)x["moduleId"]!));
        Assert.Equal("https://example.org/report", (string)commands[0]["payload"]!["url"]!);
        Assert.Equal("Blank", (string)commands[0]["payload"]!["target"]!);
        Assert.Equal("/files/report.pdf", (string)commands[1]["payload"]!["url"]!);
    }

    sealed class TestStartupPage : StartupPage
    {
        public Button Next { get; }

        public TestStartupPage()
        {
            Title = "Запуск";
            Next = new Button("Далее") { ActionDelegate = Close };
            FooterActionPanel.Buttons.Add(Next);
        }
    }

    [Fact]
    public async Task AStartupPageEndsWhenItsButtonClosesItAndPlaceholderPagesShowTheirText()
    {
        var startup = new TestStartupPage();
        var empty = new EmptyPage("Отчёты", null);
        var underConstruction = new UnderConstructionPage();
        await fixture.ShowAsync(startup);
        var waited = await fixture.RunAsync(startup.Wait);

        await fixture.ClickAsync(PlatformFixture.ViewId(startup.Next));
        var texts = PlatformFixture.States(await fixture.ShowAsync(empty))
            .Concat(PlatformFixture.States(await fixture.ShowAsync(underConstruction)))
            .Select(x => (string?)x.Value?["text"]).ToList();

        await waited.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.False(startup.IsOpened);
        Assert.Contains("Отчёты", texts);
        Assert.Contains("Пусто", texts);
        Assert.Contains("В РАЗРАБОТКЕ", texts);
    }

    [Fact]
    public async Task AClosedPageIsFinishedTwoSecondsLaterAndStartsAgainWhenShownAnew()
    {
        var page = new TestPage(new Label("Черновик"));
        await fixture.ShowAsync(page);
        await fixture.RunAsync(() => page.Close());
        await Task.Delay(2500);
        var finished = await fixture.RunAsync(() => !page.Initialized);
        var shown = PlatformFixture.States(await fixture.ShowAsync(page));

        Assert.True(finished);
        Assert.True(page.Initialized);
        Assert.Contains(shown.Values, x => (string?)x?["text"] == "Черновик");
    }
}
