using System.Text.Json.Nodes;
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
}
