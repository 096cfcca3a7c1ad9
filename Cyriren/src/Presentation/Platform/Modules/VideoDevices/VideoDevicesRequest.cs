/*
 * Asks the video devices module to list its devices; VideoDevicesResponse is the expected answer.
 */
namespace Cyriren.Presentation.Platform.Modules.VideoDevices;

internal class VideoDevicesRequest : BaseModuleRequest<VideoDevicesResponse>
{
    public override ModuleId ModuleId => ModuleId.VideoDevices;
    public override ModuleCommandType Type => ModuleCommandType.RequestDevices;
}
