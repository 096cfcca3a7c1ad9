/*
 * Token that keeps only a weak reference to the handler's target plus its MethodInfo, so
 * subscribing does not keep the subscriber object alive. A new delegate is built from the method
 * on each access of Action. Static methods count as always alive, and a collected target yields a
 * shared no-op delegate so that invoking it does nothing.
 */
using System;
using System.Reflection;

namespace Cyriren.MessageBus
{
	internal class WeakSubscribtionToken<T> : BaseSubscribtionToken<T>
	{
		private static readonly Type _delegateType = typeof(Action<T>);

		private static readonly Action<T> _nop = Nop;

		private readonly WeakReference _weakReference;
		private readonly MethodInfo    _method;

		private static void Nop(T message) { }

		public WeakSubscribtionToken(Action<T> handler, SubscribtionCallingThread callingThread) : base(callingThread)
		{
			_weakReference = new WeakReference(handler.Target);
			_method = handler.GetMethodInfo();
		}

		protected override Action<T> Action
		{
			get
			{
				if (_method.IsStatic) return (Action<T>) _method.CreateDelegate(_delegateType);

				var target = _weakReference.Target;

				// The target is read once into a local, so it stays reachable between the null
				// check and creating the delegate.
				if (target != null) return (Action<T>) _method.CreateDelegate(_delegateType, target);

				return _nop;
			}
		}

		public override bool IsAlive => _method.IsStatic || _weakReference.IsAlive;
	}
}
