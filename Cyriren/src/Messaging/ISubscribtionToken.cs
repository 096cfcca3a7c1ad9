/*
 * Handle for one subscription: message type, invocation, liveness and delivery thread.
 */
using System;

namespace Cyriren.Messaging;

public interface ISubscribtionToken
{
    Type MessageType { get; }

    void Invoke(object message);

    Boolean IsAlive { get; }
    SubscribtionCallingThread CallingThread { get; }
}
