/*
 * Token that holds its handler strongly. IsAlive is always true, so the token leaves the bus only
 * through Unsubscribe.
 */
using System;

namespace Cyriren.Messaging;

class SubscribtionToken<T>:BaseSubscribtionToken<T>
{
	private readonly Action<T> _handler;

	public SubscribtionToken(Action<T> handler, SubscribtionCallingThread callingThread)
		:base(callingThread)
	{
		_handler = handler;
	}

	protected override Action<T> Action => _handler;
	public override bool IsAlive =>  true;
}
