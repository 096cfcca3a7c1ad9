/*
 * Token that holds its handler by a strong reference, so the handler's target stays reachable and
 * the token always reports itself alive.
 */
using System;

namespace Cyriren.MessageBus
{
	internal class SubscribtionToken<T> : BaseSubscribtionToken<T>
	{
		private readonly Action<T> _handler;

		public SubscribtionToken(Action<T> handler, SubscribtionCallingThread callingThread) : base(callingThread)
		{
			_handler = handler;
		}

		protected override Action<T> Action => _handler;

		public override bool IsAlive => true;
	}
}
