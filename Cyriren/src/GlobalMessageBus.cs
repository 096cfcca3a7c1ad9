/*
 * Static facade that forwards publish, subscribe and unsubscribe calls to the IMessageBus returned
 * by the Service locator.
 */
using System;

using Cyriren.MessageBus;

namespace Cyriren
{
	public static class GlobalMessageBus
	{
		/// <summary>
		/// Resolved again on every access rather than cached in this class.
		/// </summary>
		private static IMessageBus Bus => Service<IMessageBus>.GetInstance();

		public static void Publish(object message)
		{
			Bus.Publish(message);
		}

		public static ISubscribtionToken SubscribeOn<MESSAGE>(Action<MESSAGE> handler, bool holdHandler, SubscribtionCallingThread callingThread)
		{
			return Bus.SubscribeOn(handler, holdHandler, callingThread);
		}

		public static ISubscribtionToken SubscribeOn<MESSAGE>(Action<MESSAGE> handler)
		{
			// The short overload holds the handler strongly and leaves the calling thread
			// unspecified.
			return Bus.SubscribeOn(handler, true, SubscribtionCallingThread.Unspecified);
		}

		public static void Unsubscribe(ISubscribtionToken token)
		{
			Bus.Unsubscribe(token);
		}
	}
}
