/*
 * Answer to a video device permission request. Data.Granted holds the outcome, and every member is
 * required, so each must be set when the object is created.
 */
namespace Cyriren.Presentation.Platform.Modules.VideoDevices;

internal sealed class VideoDevicesPermissionsResponse : IModuleRequestResponse
{
    public required string RequestId { get; init; }
    public required string RequestType { get; init; }

    public required VideoDevicesPermissionsResponseData Data { get; init; }

    internal sealed class VideoDevicesPermissionsResponseData
    {
        public required bool Granted { get; init; }
    }
}
