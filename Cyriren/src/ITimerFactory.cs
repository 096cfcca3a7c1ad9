/*
 * Creates and starts main or background timers from a callback, a state object, a due time and a
 * period.
 */
using System;

namespace Cyriren
{
	internal interface ITimerFactory
	{
		ITimer CreateAndStartMainTimer(Action<ITimer> callback, object state, int dueTime, int period);

		ITimer CreateAndStartBackgroundTimer(Action<ITimer> callback, object state, int dueTime, int period);
	}
}
