/*
 * Delivers messages in memory to handlers registered under the exact runtime type of the message.
 * Each subscription becomes a token that holds its handler either strongly or weakly, and the
 * tokens sit in one list per type behind a single lock. Publish copies that list under the lock,
 * calls each live token outside it, and then prunes the tokens whose targets were collected.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using Cyriren;

namespace Cyriren.Messaging;

/// <summary>
/// Invoke casts the object to T. That cast holds because the bus only passes a token messages whose
/// runtime type is the key of that token's list.
/// </summary>
abstract class BaseSubscribtionToken<T> : ISubscribtionToken
{
	private readonly SubscribtionCallingThread _callingThread;

	public BaseSubscribtionToken(SubscribtionCallingThread callingThread)
		=> _callingThread = callingThread;

	protected abstract Action<T> Action { get; }

	public         Type MessageType   => typeof(T);
	public         void Invoke(object message)     => Action((T)message);
	public         SubscribtionCallingThread CallingThread   => _callingThread;
	public abstract bool IsAlive { get; }
}

public class LocalInMemoryMessageBus : IMessageBus, IDisposable
{
	private readonly Dictionary<Type, List<ISubscribtionToken>> _subscribers = new Dictionary<Type, List<ISubscribtionToken>>();
	private readonly object _lock = new object();

	public void Publish(object message)
	{
		Type messageType = message.GetType();

		bool hasDeadReferences = false;

		// Starts as the shared empty array, so a message type with no subscribers gives a loop of
		// zero length.
		ISubscribtionToken[]? tokens = _emptyTokens;
		lock (_lock)
		{
			// The lookup key is message.GetType(), so a handler subscribed to a base class or an
			// interface does not receive a derived message.
			var subscribers = _subscribers.GetOrDefault(messageType);
			// Copying the list lets handlers subscribe or unsubscribe during delivery, and the
			// lock is not held while the handlers run.
			if (subscribers != null)
				tokens = subscribers.ToArray();
		}

		for (int i = 0; i < tokens.Length; i++)
		{
			ISubscribtionToken subscriber = tokens[i];

			if (!subscriber.IsAlive)
			{
				hasDeadReferences = true;
				continue;
			}

			// Main-thread tokens are handed to the dispatcher. All other tokens run synchronously
			// on the publishing thread.
			if (subscriber.CallingThread == SubscribtionCallingThread.MainThread)
				Dispatcher.RunOnMainThread(() => subscriber.Invoke(message));
			else
				subscriber.Invoke(message);
		}

		// Pruning only happens when this pass has seen at least one dead token.
		if (!hasDeadReferences)
			return;

		lock (_lock)
			_subscribers.GetOrDefault(messageType).RemoveAll(x => !x.IsAlive);
	}

	public ISubscribtionToken SubscribeOn<MESSAGE>(Action<MESSAGE> handler, bool keepRefernceAlive, SubscribtionCallingThread callingThread)
	{
		Type messageType = typeof(MESSAGE);
		var token = CreateSubscribtionToken(handler, keepRefernceAlive, callingThread);

		lock (_lock)
		{
			// Every subscribe also drops the dead tokens for its type, so weak tokens do not pile
			// up between publishes. Subscribing the same handler twice adds two tokens, and the
			// handler then runs twice for each message.
			List<ISubscribtionToken> tokens = _subscribers.GetOrAdd(messageType, key => new List<ISubscribtionToken>());
			tokens.RemoveAll(x => !x.IsAlive);
			tokens.Add(token);
			return token;
		}
	}

	private static ISubscribtionToken CreateSubscribtionToken<MESSAGE>(Action<MESSAGE> @delegate, bool keepRefernceAlive, SubscribtionCallingThread callingThread)
	{
		if (keepRefernceAlive)
			return new SubscribtionToken<MESSAGE>(@delegate, callingThread);

		return new WeakSubscribtionToken<MESSAGE>(@delegate, callingThread);
	}

	public void Unsubscribe(ISubscribtionToken token)
	{
		Type messageType = token.MessageType;

		lock (_lock)
		{
			var subscribers = _subscribers.GetOrDefault(messageType);
			if (subscribers == null)
				return;
			// Remove matches by token object. A token or type that is not registered is ignored.
			subscribers.Remove(token);
			subscribers.RemoveAll(x => !x.IsAlive);
		}
	}

	private static readonly ISubscribtionToken[] _emptyTokens = new ISubscribtionToken[0];

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Empty hook for subclasses. The finalizer calls it with false; Dispose calls it with true and
	/// then suppresses finalization.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
	}

	~LocalInMemoryMessageBus()
	{
		Dispose(false);
	}
}
