/*
 * A static entry point to the message bus: each call resolves IMessageBus afresh from Service and
 * forwards publishing, subscribing and unsubscribing to it.
 */
using Cyriren.Messaging;

namespace Cyriren
{
	public static class MessageBus
	{
		private static IMessageBus? Bus => Service<IMessageBus>.GetInstance();

		public static void Publish(object message)
		{
			Bus!.Publish(message);
		}

		public static ISubscribtionToken SubscribeOn<MESSAGE>(Action<MESSAGE> handler, bool holdHandler, SubscribtionCallingThread callingThread)
		{
			return Bus!.SubscribeOn(handler, holdHandler, callingThread);
		}

		/// <summary>
		/// Holds the handler and leaves the calling thread unspecified.
		/// </summary>
		public static ISubscribtionToken SubscribeOn<MESSAGE>(Action<MESSAGE> handler)
			=> SubscribeOn(handler, true, SubscribtionCallingThread.Unspecified);

		public static void Unsubscribe(ISubscribtionToken token)
		{
			Bus!.Unsubscribe(token);
		}
	}
}
