using Cyriren.Documents;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Services;

namespace Cyriren.Host;

/// <summary>
/// A short example: a root page whose navigation buttons open two pages.
/// </summary>
sealed class ExampleApplication : Application
{
    public ExampleApplication()
    {
        Title = "Cyriren";
        ThemeColors.Accent = ThemeColor.FromHue(250);
    }

    protected override RootPage CreateRootPage() => new ExampleRootPage();

    protected override void CollectModules(List<Module> modules) => modules.Add(new DocumentsModule());
}

/// <summary>
/// The application's document services: plain text documents (the stand-in in stubs/).
/// </summary>
sealed class DocumentsModule : Module
{
    public override void ConfigureServices(IServiceCollection services) => services.AddSingleton<IDocumentsService, TextDocumentsService>();
}

sealed class ExampleRootPage : RootPage
{
    public ExampleRootPage()
    {
        NavigationButtons.Add(new NavigationButton("Главная") { Icon = PanelIconType.Sun, Selected = true, CreatePageDelegate = () => new HomePage() });
        NavigationButtons.Add(new NavigationButton("Заметки") { Icon = PanelIconType.Sheet, CreatePageDelegate = () => new NotesPage() });
    }
}

sealed class HomePage : FormPage
{
    private int _clicks;

    public HomePage()
    {
        Title = "Главная";

        var counter = new Label("Нажатий: 0");
        Content.Add(new Label("Добро пожаловать.", TextStyle.HeavyBody));
        Content.Add(counter);
        Content.Add(new Button("Нажать") { ActionDelegate = () => counter.Text = $"Нажатий: {++_clicks}" });
    }
}

sealed class NotesPage : FormPage
{
    public NotesPage()
    {
        Title = "Заметки";

        Content.Add(new Label("Купить хлеб"));
        Content.Add(new Label("Позвонить маме"));
        Content.Add(new Button("Очистить") { ActionDelegate = () => Content.Clear() });
    }
}
