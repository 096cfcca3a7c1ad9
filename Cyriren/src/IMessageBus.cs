/*
 * Contract for publishing messages and for typed subscriptions, each returned as a token that
 * Unsubscribe accepts.
 */
#nullable enable
namespace Cyriren;

using System;
using Cyriren.Messaging;

public interface IMessageBus
{
    void Publish(object message);

    ISubscribtionToken SubscribeOn<MESSAGE>(Action<MESSAGE> handler, bool holdHandler, SubscribtionCallingThread callingThread);

    void Unsubscribe(ISubscribtionToken token);
}
