using System.Text.Json.Nodes;
using Cyriren.Host;
using Cyriren.Platform;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

/// <summary>
/// The example application, started on the web platform as the host starts it. The platform's
/// services are global, so one instance serves every test of the collection, one test at a time.
/// </summary>
public sealed class PlatformFixture
{
    public WebPlatform Platform { get; } = new();

    internal ExampleApplication Application { get; } = new();

    /// <summary>
    /// The state the client gets first.
    /// </summary>
    public JsonObject FullState { get; }

    public PlatformFixture()
    {
        Platform.StartAsync(Application).GetAwaiter().GetResult();
        FullState = JsonNode.Parse(Platform.GetFullStateAsync().GetAwaiter().GetResult())!.AsObject();
    }

    /// <summary>
    /// Runs the action on the main thread, as the application's own code runs.
    /// </summary>
    public Task<T> RunAsync<T>(Func<T> function)
    {
        var result = new TaskCompletionSource<T>();
        Service<IMainThreadDispatcher>.GetInstance().BeginInvoke(() =>
        {
            try
            {
                result.SetResult(function());
            }
            catch (Exception e)
            {
                result.SetException(e);
            }
        });
        return result.Task;
    }

    public Task RunAsync(Action action) => RunAsync(() => { action(); return true; });

    /// <summary>
    /// Shows the page over the root page and gives what the client got for it.
    /// </summary>
    internal async Task<JsonArray> ShowAsync(Page page)
    {
        await TakeUpdatesAsync();
        await RunAsync(() => Application.RootPage.Navigation.ShowPageOverRoot(page));
        return await TakeUpdatesAsync();
    }

    public async Task<JsonArray> ClickAsync(int viewId) =>
        JsonNode.Parse(await Platform.HandleEventAsync($$"""{"id":{{viewId}},"type":"Click"}"""))!.AsArray();

    public async Task<JsonArray> TakeUpdatesAsync() => JsonNode.Parse(await Platform.TakeUpdatesAsync())!.AsArray();

    /// <summary>
    /// The states sent in the messages, by view id; a removed view gives null.
    /// </summary>
    public static Dictionary<int, JsonObject?> States(JsonArray messages) =>
        messages.Where(x => (string)x!["type"]! == "state")
            .SelectMany(x => x!["data"]!.AsObject())
            .GroupBy(x => int.Parse(x.Key))
            .ToDictionary(x => x.Key, x => x.Last().Value?.AsObject());

    internal static int ViewId(Element element) => (int)element.BindedView.Id;

    /// <summary>
    /// Runs the work with the application's own services added to the platform's, as an
    /// application registers them in its modules.
    /// </summary>
    internal static async Task<T> WithServicesAsync<T>(Func<Task<T>> work, params object[] services)
    {
        var platform = GlobalServiceProvider.Current;
        GlobalServiceProvider.SetProvider(() => new ServicesOf(platform, services));
        try
        {
            return await work();
        }
        finally
        {
            GlobalServiceProvider.SetProvider(() => platform);
        }
    }

    private sealed class ServicesOf(IServiceProvider platform, object[] services) : IServiceProvider
    {
        public object? GetService(Type type)
        {
            var all = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? type.GetGenericArguments()[0] : null;
            var found = services.Where(x => (all ?? type).IsInstanceOfType(x)).ToArray();
            if (found.Length == 0)
                return platform.GetService(type);
            if (all == null)
                return found[0];
            var array = Array.CreateInstance(all, found.Length);
            found.CopyTo(array, 0);
            return array;
        }
    }
}

[CollectionDefinition("Platform")]
public class PlatformCollection : ICollectionFixture<PlatformFixture>
{
}
