/*
 * Contract for exchanging commands, typed requests and events with platform modules. Initialize
 * supplies the delegate that sends a command for a context id; SendRequestAsync awaits a typed,
 * cancellable response, and IsPending checks a request by id.
 */
using System;

using System.Threading;
using System.Threading.Tasks;

using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Platform.Modules;

namespace Cyriren.Platform;

internal interface IModuleManager
{
	void Initialize(Func<BaseModuleCommand, string, Task> sendCommandDelegate);
	
	void SendCommand(BaseModuleCommand command, string contextId = null);

	void HandleModuleEvent(ModuleEvent @event);

	event Action<ModuleEvent> ModuleEventArrived;

	Task<RESPONSE> SendRequestAsync<RESPONSE>(BaseModuleRequest<RESPONSE> moduleRequest, CancellationToken cancellationToken = default)
		where RESPONSE : IModuleRequestResponse;

	bool IsPending(Guid requestId);
}
