/*
 * Token that keeps the handler's target only through a weak reference, alongside the handler's
 * method, so subscribing does not keep the subscriber alive.
 */
using System;
using System.Reflection;

namespace Cyriren.Messaging;

class WeakSubscribtionToken<T>:BaseSubscribtionToken<T>
{
	private static readonly Type _delegateType = typeof(Action<T>);
	private readonly WeakReference _weakReference;
	private readonly MethodInfo _method;

	private static void Nop(T message){}
	private static readonly Action<T> _nop = Nop;
	
	public WeakSubscribtionToken(Action<T> handler, SubscribtionCallingThread callingThread):base(callingThread)
	{
		_weakReference = new WeakReference(handler.Target);
		_method = handler.GetMethodInfo();
	}

	protected override Action<T> Action
	{
		get
		{
			// Static handlers have no target. They are rebuilt without one and always count as
			// alive.
			if(_method.IsStatic)
				return (Action<T>)_method.CreateDelegate(_delegateType);

			var realTarget = _weakReference.Target;
			// The target may be collected after IsAlive was checked. In that case the no-op
			// delegate makes Invoke do nothing.
			return realTarget !=null ?   (Action<T>)_method.CreateDelegate(_delegateType, realTarget): _nop;
		}
	}

	public override bool IsAlive => _method.IsStatic || _weakReference.IsAlive;
}
