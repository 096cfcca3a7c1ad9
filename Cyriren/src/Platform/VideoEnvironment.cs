/*
 * Bridges video device queries to the module manager: each public call sends a typed request and
 * awaits its response, and module events are filtered so only the video device change notice is
 * re-raised as VideoDevicesChanged. The constructor subscribes at once, so events can fire as soon
 * as the instance exists.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Platform.Modules.VideoDevices;

namespace Cyriren.Platform;

internal sealed class VideoEnvironment : IVideoEnvironment
{
    private readonly IModuleManager _moduleManager;
    
    public event EventHandler? VideoDevicesChanged;
    
    public VideoEnvironment(IModuleManager moduleManager)
    {
        _moduleManager = moduleManager;
        _moduleManager.ModuleEventArrived += OnModuleEventArrived;
    }
    
    public async Task<MediaDeviceInfo[]> RequestDevicesAsync()
    {
        VideoDevicesResponse response = await _moduleManager.SendRequestAsync<VideoDevicesResponse>(new VideoDevicesRequest());
        // Copies each returned device into a MediaDeviceInfo in the same order, so an empty device
        // list yields an empty array.
        return response.Data.Devices
            .Select(device => new MediaDeviceInfo { DeviceId = device.DeviceId, Kind = device.Kind, GroupId = device.GroupId, Label = device.Label })
            .ToArray();
    }

    public async Task<bool> HasPermissionAsync()
    {
        VideoDevicesPermissionsResponse response = await _moduleManager.SendRequestAsync<VideoDevicesPermissionsResponse>(new VideoDevicesPermissionsRequest());
        return response.Data.Granted;
    }
    
    private void OnModuleEventArrived(Cyriren.Platform.ViewStates.ModuleEvent @event)
    {
        // Both the module id and the event type must match exactly; any other module event is
        // ignored.
        if ((@event.ModuleId == "VideoDevices") && (@event.Type == "DevicesChanged"))
        {
            VideoDevicesChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
