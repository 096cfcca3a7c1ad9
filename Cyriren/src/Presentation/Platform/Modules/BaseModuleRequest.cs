/*
 * Base for module commands that expect a typed response. Each construction gives the payload a
 * fresh GUID string as its RequestId.
 */
namespace Cyriren.Presentation.Platform.Modules;

internal abstract class BaseModuleRequest<RESPONSE> : BaseModuleCommand where RESPONSE : IModuleRequestResponse
{
    public BaseModuleRequest()
    {
        Payload = new CommandPayload { RequestId = Guid.NewGuid().ToString() };
    }

    protected internal class CommandPayload
    {
        public required string RequestId { get; init; }
    }
}
