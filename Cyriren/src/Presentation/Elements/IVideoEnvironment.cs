using System;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Gives access to the client's video input devices.
/// </summary>
public interface IVideoEnvironment
{
    /// <summary>
    /// Signals a change in video devices. The event carries no device list.
    /// </summary>
    event EventHandler VideoDevicesChanged;

    Task<MediaDeviceInfo[]> RequestDevicesAsync();

    Task<bool> HasPermissionAsync();
}
