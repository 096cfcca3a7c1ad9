/*
 * Answer to a microphone permission request. Data.Granted holds the outcome, and every member is
 * required, so each must be set when the object is created.
 */
namespace Cyriren.Presentation.Platform.Modules.Microphones;

internal sealed class MicrophonesPermissionsResponse : IModuleRequestResponse
{
    public required string RequestId { get; init; }
    public required string RequestType { get; init; }

    public required MicrophonesPermissionsResponseData Data { get; init; }

    internal sealed class MicrophonesPermissionsResponseData
    {
        public required bool Granted { get; init; }
    }
}
