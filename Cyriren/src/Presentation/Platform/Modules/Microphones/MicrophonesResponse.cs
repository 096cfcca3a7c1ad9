/*
 * Device list returned by the microphones module. Each DeviceInfo must have DeviceId and Kind,
 * while GroupId and Label may be null.
 */
namespace Cyriren.Presentation.Platform.Modules.Microphones;

internal class MicrophonesResponse : IModuleRequestResponse
{
    public required string RequestId { get; init; }
    public required string RequestType { get; init; }

    public required MicrophonesResponseData Data { get; init; }

    internal class MicrophonesResponseData
    {
        /// <summary>
        /// Required only means the array must be assigned; it can still be empty.
        /// </summary>
        public required DeviceInfo[] Devices { get; init; }
    }

    internal class DeviceInfo
    {
        public required string DeviceId { get; init; }
        public required string Kind { get; init; }
        public string? GroupId { get; init; }
        public string? Label { get; init; }
    }
}
