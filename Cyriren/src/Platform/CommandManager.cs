/*
 * Forwards view-state commands to a delegate that Initialize supplies once, so callers can send
 * commands without knowing how they are delivered.
 */
using System;
using System.Threading.Tasks;

namespace Cyriren.Platform
{
    class CommandManager : ICommandManager
    {
        private Func<Cyriren.Platform.ViewStates.Commands.BaseViewStateCommand, Task> _sendCommandDelegate;

        public void Initialize(Func<Cyriren.Platform.ViewStates.Commands.BaseViewStateCommand, Task> sendCommandDelegate)
        {
            _sendCommandDelegate = sendCommandDelegate;
        }

        public void SendCommand(Cyriren.Platform.ViewStates.Commands.BaseViewStateCommand command)
        {
            // Initialize must run first, or the delegate is null and this throws; the returned
            // task is not awaited here.
            _sendCommandDelegate(command);
        }
    }
}
