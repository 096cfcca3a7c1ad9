/*
 * Error answer a module gives to a request. Data.Code must be set and Data.Message is optional;
 * RequestId and RequestType are required as well.
 */
namespace Cyriren.Presentation.Platform.Modules;

internal sealed class ModuleErrorResponse : IModuleRequestResponse
{
    public required string RequestId { get; init; }
    public required string RequestType { get; init; }

    public required ModuleErrorResponseData Data { get; init; }

    internal sealed class ModuleErrorResponseData
    {
        public required string Code { get; init; }
        public string? Message { get; init; }
    }
}
