/*
 * A module response, matched to its request by request id and request type.
 */
namespace Cyriren.Presentation.Platform.Modules;

internal interface IModuleRequestResponse
{
	public string RequestId { get; }

	string RequestType { get; }
}
