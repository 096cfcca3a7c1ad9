using System;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Gives access to the client's audio input devices.
/// </summary>
public interface IAudioEnvironment
{
    /// <summary>
    /// Signals a change in audio devices. The event carries no device list.
    /// </summary>
    event EventHandler AudioDevicesChanged;

    Task<MediaDeviceInfo[]> RequestMicrophonesAsync();

    Task<bool> HasMicrophonePermissionAsync();
}
