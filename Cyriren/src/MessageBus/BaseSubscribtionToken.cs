/*
 * Common base for subscription tokens. It records the calling thread and exposes the message type
 * taken from T, and it invokes whatever Action the subclass returns. Subclasses decide how the
 * handler is held and whether the token is still alive.
 */
using System;

namespace Cyriren.MessageBus
{
	internal abstract class BaseSubscribtionToken<T> : ISubscribtionToken
	{
		private readonly SubscribtionCallingThread _callingThread;

		public BaseSubscribtionToken(SubscribtionCallingThread callingThread)
		{
			_callingThread = callingThread;
		}

		public Type MessageType => typeof(T);

		public void Invoke(object message)
		{
			// The cast to T succeeds on the bus's path, because the bus looks tokens up by the
			// message's exact runtime type, which is the same as their T.
			Action.Invoke((T) message);
		}

		public SubscribtionCallingThread CallingThread => _callingThread;

		protected abstract Action<T> Action { get; }

		public abstract bool IsAlive { get; }
	}
}
