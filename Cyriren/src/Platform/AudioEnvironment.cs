/*
 * Exposes microphone queries and a device-change notification over the module manager. Queries are
 * sent as module requests and their typed responses awaited, while incoming module events are
 * filtered to raise AudioDevicesChanged.
 */
using System.Linq;
using System.Threading.Tasks;
using Cyriren.Platform;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Platform.Modules.Microphones;
using MediaDeviceInfo = Cyriren.Presentation.Elements.MediaDeviceInfo;

namespace Cyriren.Platform
{
	internal sealed class AudioEnvironment : IAudioEnvironment
	{
		private readonly IModuleManager _moduleManager;

		public event EventHandler? AudioDevicesChanged;

		public AudioEnvironment(IModuleManager moduleManager)
		{
			_moduleManager = moduleManager;
			_moduleManager.ModuleEventArrived += OnModuleEventArrived;
		}

		public async Task<MediaDeviceInfo[]> RequestMicrophonesAsync()
		{
			var response = await _moduleManager.SendRequestAsync(new MicrophonesRequest());
			// Copies each device into the presentation MediaDeviceInfo in order; an empty list
			// gives an empty array.
			return response.Data.Devices.Select(device => new MediaDeviceInfo
			{
				DeviceId = device.DeviceId,
				Kind = device.Kind,
				GroupId = device.GroupId,
				Label = device.Label,
			}).ToArray();
		}

		public async Task<bool> HasMicrophonePermissionAsync()
		{
			var response = await _moduleManager.SendRequestAsync(new MicrophonesPermissionsRequest());
			return response.Data.Granted;
		}

		private void OnModuleEventArrived(ModuleEvent @event)
		{
			// Matching is exact and case-sensitive. ModuleManager forwards a Microphones
			// DevicesChanged event here because its payload stays raw JSON, not a response. The
			// event carries no device data, so listeners call RequestMicrophonesAsync to refresh.
			if(@event.ModuleId == "Microphones" && @event.Type == "DevicesChanged")
			{
				AudioDevicesChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
