/*
 * Asks the video devices module for permission; VideoDevicesPermissionsResponse is the expected
 * answer.
 */
namespace Cyriren.Presentation.Platform.Modules.VideoDevices;

internal class VideoDevicesPermissionsRequest : BaseModuleRequest<VideoDevicesPermissionsResponse>
{
    public override ModuleId ModuleId => ModuleId.VideoDevices;
    public override ModuleCommandType Type => ModuleCommandType.RequestPermissions;
}
