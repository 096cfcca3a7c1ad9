/*
 * Contract for sending view state commands once Initialize has supplied the asynchronous send
 * delegate.
 */
#nullable enable

using System;
using System.Threading.Tasks;
using Cyriren.Platform.ViewStates.Commands;

namespace Cyriren.Platform;

internal interface ICommandManager
{
    void Initialize(Func<BaseViewStateCommand, Task> sendCommandDelegate);
    void SendCommand(BaseViewStateCommand command);
}
