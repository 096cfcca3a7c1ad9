/*
 * In-process message bus that keeps one list of subscription tokens per exact message type, all
 * guarded by a single lock. Publish copies the list inside the lock and calls handlers outside it,
 * so a handler can subscribe or unsubscribe without changing the array being walked. Tokens marked
 * MainThread are handed to the dispatcher, and others run on the publishing thread. Tokens whose
 * weak target has been collected are pruned on publish, subscribe and unsubscribe.
 */
using System;
using System.Collections.Generic;

using Cyriren.Presentation;

namespace Cyriren.MessageBus
{
	public class LocalInMemoryMessageBus : IMessageBus
	{
		private readonly Dictionary<Type, List<ISubscribtionToken>> _subscribers = new Dictionary<Type, List<ISubscribtionToken>>();

		private readonly object _lock = new object();

		public void Publish(object message)
		{
			// Lookup uses the exact runtime type, so subscribers to a base class or interface of
			// the message are not called. A null message throws here.
			var messageType = message.GetType();
			var needCleanup = false;

			var subscribersInfo = _emptyTokens;

			lock (_lock)
			{
				var subscribers = _subscribers.GetOrDefault(messageType);

				// A snapshot is taken inside the lock. The shared empty array stands in when the
				// type has no list.
				if (subscribers != null) subscribersInfo = subscribers.ToArray();
			}

			for (var i = 0; i < subscribersInfo.Length; i++)
			{
				var subscriber = subscribersInfo[i];

				// Dead tokens are skipped but are only removed after the loop, under the lock.
				if (!subscriber.IsAlive)
				{
					needCleanup = true;
					continue;
				}

				var callingThread = subscriber.CallingThread;

				if (callingThread == SubscribtionCallingThread.MainThread)
				{
					// Handed to the main-thread dispatcher instead of being invoked on the
					// publishing thread.
					Dispatcher.RunOnMainThread(() => subscriber.Invoke(message));
					continue;
				}

				subscriber.Invoke(message);
			}

			if (!needCleanup) return;

			lock (_lock)
			{
				_subscribers.GetOrDefault(messageType).RemoveAll(x => !x.IsAlive);
			}
		}

		public ISubscribtionToken SubscribeOn<MESSAGE>(Action<MESSAGE> handler, bool keepRefernceAlive, SubscribtionCallingThread callingThread)
		{
			var type = typeof(MESSAGE);
			var token = CreateSubscribtionToken(handler, keepRefernceAlive, callingThread);

			lock (_lock)
			{
				var subscribers = _subscribers.GetOrAdd(type, key => new List<ISubscribtionToken>());

				// Adding also prunes tokens whose weak target has been collected, so lists do not
				// grow with dead entries.
				subscribers.RemoveAll(x => !x.IsAlive);

				subscribers.Add(token);

				return token;
			}
		}

		private static ISubscribtionToken CreateSubscribtionToken<MESSAGE>(Action<MESSAGE> @delegate, bool keepRefernceAlive, SubscribtionCallingThread callingThread)
		{
			// A true keepRefernceAlive holds the handler strongly. A false one holds only its
			// target weakly.
			if (keepRefernceAlive) return new SubscribtionToken<MESSAGE>(@delegate, callingThread);

			return new WeakSubscribtionToken<MESSAGE>(@delegate, callingThread);
		}

		public void Unsubscribe(ISubscribtionToken token)
		{
			var type = token.MessageType;

			lock (_lock)
			{
				var subscribers = _subscribers.GetOrDefault(type);

				if (subscribers == null) return;

				// Removal uses the default equality of the token, so callers must pass the exact
				// token that SubscribeOn returned.
				subscribers.Remove(token);

				subscribers.RemoveAll(x => !x.IsAlive);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Empty here; subclasses may override it to release their own resources.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		~LocalInMemoryMessageBus()
		{
			Dispose(false);
		}

		private static readonly ISubscribtionToken[] _emptyTokens = new ISubscribtionToken[0];
	}
}
