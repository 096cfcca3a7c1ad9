/*
 * Answer to a page-close confirmation from the navigation module; Data.Confirmed carries the
 * result.
 */
namespace Cyriren.Presentation.Platform.Modules.Navigation;

internal sealed class ConfirmPageCloseResponse : IModuleRequestResponse
{
    public required string RequestId { get; init; }
    public required string RequestType { get; init; }

    public required ResponseData Data { get; init; }

    internal sealed class ResponseData
    {
        public required bool Confirmed { get; init; }
    }
}
