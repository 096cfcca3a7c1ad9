/*
 * A message-bus subscription: its message type, whether it is alive, its calling thread, and an
 * invoke entry point.
 */
using System;

namespace Cyriren.MessageBus
{
	public interface ISubscribtionToken
	{
		Type MessageType
		{
			get;
		}

		void Invoke(object message);

		bool IsAlive
		{
			get;
		}

		SubscribtionCallingThread CallingThread
		{
			get;
		}
	}
}
