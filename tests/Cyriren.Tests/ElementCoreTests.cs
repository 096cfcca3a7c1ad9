using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Cyriren.Platform;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class ElementCoreTests(PlatformFixture fixture)
{
    /// <summary>
    /// Sends a module request from the main thread; gives it with the module message the client got.
    /// </summary>
    private async Task<(Task<T> Request, JsonNode Message)> SendAsync<T>(Func<Task<T>> request)
    {
        await fixture.TakeUpdatesAsync();
        var task = await fixture.RunAsync(request);
        var message = (await fixture.TakeUpdatesAsync()).Single(x => (string)x!["type"]! == "module")!;
        return (task, message);
    }

    [Fact]
    public async Task AModuleRequestCompletesFromItsResponse()
    {
        var (request, message) = await SendAsync(() => fixture.Application.Environment.Video.RequestDevicesAsync());
        var id = (string)message["data"]!["payload"]!["requestId"]!;

        await fixture.Platform.HandleModuleEventAsync("""
            {"moduleId":"VideoDevices","type":"Response","payload":{"requestId":"ID","requestType":"RequestDevices",
             "data":{"devices":[{"deviceId":"cam1","kind":"videoinput","label":"Камера"}]}}}
            """.Replace("ID", id));

        var device = Assert.Single(await request.WaitAsync(TimeSpan.FromSeconds(5)));
        Assert.Equal("cam1", device.DeviceId);
        Assert.Equal("Камера", device.Label);
    }

    [Fact]
    public async Task AModuleErrorFailsTheRequest()
    {
        var (request, message) = await SendAsync(() => fixture.Application.Environment.Video.HasPermissionAsync());
        var id = (string)message["data"]!["payload"]!["requestId"]!;

        await fixture.Platform.HandleModuleEventAsync("""
            {"moduleId":"VideoDevices","type":"Error","payload":{"requestId":"ID","requestType":"RequestPermissions",
             "data":{"code":"NotAllowed","message":"Доступ запрещён"}}}
            """.Replace("ID", id));

        var error = await Assert.ThrowsAsync<ModuleRequestException>(() => request.WaitAsync(TimeSpan.FromSeconds(5)));
        Assert.Equal("NotAllowed", error.ErrorCode);
    }

    [Fact]
    public async Task PickingAComboButtonEntryHitsItsButtonAndClosesThePopoverByACommand()
    {
        var hits = 0;
        var combo = new ComboButton { Text = "Ещё" };
        combo.Buttons.Add(new Button("Один") { ActionDelegate = () => hits++ });
        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(combo)));
        var layers = states.Values.Single(x => (string?)x?["component"] == "Layers" && (int)x!["host"]! == PlatformFixture.ViewId(combo))!;

        var messages = await fixture.ClickAsync(PlatformFixture.ViewId(combo.ItemsView.Items[0]));
        // The selection is cleared 100 ms later; its update is taken so that no other test gets it.
        while (await fixture.RunAsync(() => combo.ItemsView.SelectedItemIndex != null))
            await Task.Delay(20);
        await fixture.TakeUpdatesAsync();

        var command = messages.Single(x => (string)x!["type"]! == "command")!["data"]!;
        Assert.Equal("ChangeOpenState", (string)command["type"]!);
        Assert.Equal((int)layers["layers"]![0]!, (int)command["componentId"]!);
        Assert.False((bool)command["payload"]!["open"]!);
        Assert.Equal(1, hits);
    }

    [Fact]
    public async Task AHotReloadUpdateReachesTheApplicationOnTheMainThread()
    {
        var updated = new TaskCompletionSource<(Type[] Types, bool OnMainThread)>();
        Action<Type[]> handler = types => updated.TrySetResult((types, Thread.CurrentThread.Name == "Cyriren main thread"));
        HotReloadService.ApplicationUpdated += handler;
        try
        {
            HotReloadService.UpdateApplication([typeof(TestPage)]);

            var (types, onMainThread) = await updated.Task.WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Equal([typeof(TestPage)], types);
            Assert.True(onMainThread);
        }
        finally
        {
            HotReloadService.ApplicationUpdated -= handler;
        }
    }

    [Fact]
    public void APluginIsAttachedAndStartedWithItsServicesThenDetachedAndUnloaded()
    {
        var manager = (PluginManager)Service<IPluginManager>.GetInstance();
        var id = Guid.NewGuid();

        var (context, states) = AttachAndDetach(manager, id);
        for (var i = 0; context.IsAlive && i < 10; i++)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        Assert.Equal(new[] { "started", "stopped", "none" }, states);
        Assert.False(context.IsAlive);
    }

    [Fact]
    public void AttachingUnderTheSameIdReplacesThePluginUnlessTheAssemblyFailsToLoad()
    {
        var manager = (PluginManager)Service<IPluginManager>.GetInstance();
        var id = Guid.NewGuid();
        IPlugin Current() => manager.GetCurrentServiceProvider(() => new ServiceCollection()).GetServices<IPlugin>().Last();

        manager.AttachPlugin(id, PluginAssembly(), Stream.Null);
        var first = Current();
        var failed = manager.AttachPlugin(id, new MemoryStream([1, 2, 3]), Stream.Null);
        var kept = Current();
        manager.AttachPlugin(id, PluginAssembly(), Stream.Null);
        var second = Current();
        manager.DetachPlugin(id);

        Assert.False(failed);
        Assert.Same(first, kept);
        Assert.NotSame(first, second);
        Assert.Equal("stopped", first.ToString());
        Assert.Throws<ArgumentException>(() => manager.DetachPlugin(id));
    }

    /// <summary>
    /// Kept out of the test, so that nothing of the plugin stays referenced from its frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static (WeakReference Context, string[] States) AttachAndDetach(PluginManager manager, Guid id)
    {
        Assert.True(manager.AttachPlugin(id, PluginAssembly(), Stream.Null));
        var plugin = manager.GetCurrentServiceProvider(() => new ServiceCollection()).GetRequiredService<IPlugin>();
        var started = plugin.ToString()!;
        manager.DetachPlugin(id);
        var after = manager.GetCurrentServiceProvider(() => new ServiceCollection()).GetService<IPlugin>();
        return (new WeakReference(AssemblyLoadContext.GetLoadContext(plugin.GetType().Assembly)), [started, plugin.ToString()!, after?.ToString() ?? "none"]);
    }

    private static Stream PluginAssembly() => typeof(ElementCoreTests).Assembly.GetManifestResourceStream("Cyriren.Tests.Plugin.dll")!;

    [Fact]
    public async Task TheApplicationsThemeColoursAndWebFontArriveInTheRootLayoutState()
    {
        var font = new WebFontFamily("Inter", new WebFontFace("fonts/inter.woff2", 100, MaxWeight: 900)) { LetterSpacing = LetterSpacing.Em(-0.01) };
        await fixture.TakeUpdatesAsync();
        await fixture.RunAsync(() => fixture.Application.WebFont = font);
        var root = PlatformFixture.States(await fixture.TakeUpdatesAsync())[0]!;
        await fixture.RunAsync(() => fixture.Application.WebFont = null);
        await fixture.TakeUpdatesAsync();

        var colors = fixture.FullState["0"]!["theme"]!["descriptor"]!["colors"]!.AsObject();
        var webFont = root["theme"]!["descriptor"]!["webFont"]!;
        Assert.Equal("""{"accent":{"kind":"hue","hue":250}}""", colors.ToJsonString());
        Assert.Equal("""{"name":"Inter","faces":[{"source":"fonts/inter.woff2","weight":100,"style":"normal","maxWeight":900}],"letterSpacingEm":-0.01}""", webFont.ToJsonString());
        Assert.Throws<InvalidOperationException>(() => fixture.Application.ThemeColors.Accent = ThemeColor.FromHue(10));
    }

    [Fact]
    public async Task TheRendererOfTheElementsNearestTypeRendersItAndTheViewIsBound()
    {
        var label = new Label("текст");
        var view = new object();
        var rendering = new Cyriren.Presentation.Rendering.RenderingService();

        var rendered = await PlatformFixture.WithServicesAsync(() => fixture.RunAsync(() => rendering.RenderAndBindView(label)),
            new Cyriren.Presentation.Rendering.FactoryRenderer<Control>(x => view));

        Assert.Same(view, rendered);
        Assert.Same(label, await fixture.RunAsync(() => Service<Cyriren.Presentation.Bindings.IBindingManager>.GetInstance().GetBindedElement(view)));
    }
}
