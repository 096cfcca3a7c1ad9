/*
 * Static helpers that start main or background timers through the registered ITimerFactory. Each
 * helper wraps the callback for either one-shot or repeating use.
 */
using System;

namespace Cyriren
{
	public static class Timer
	{
		public static class Main
		{
			public static ITimer Start(Action<ITimer> uiThreadCallback, object state, int startTimeout, int repeatTimeout)
			{
				return Service<ITimerFactory>.GetInstance().CreateAndStartMainTimer(uiThreadCallback, state, startTimeout, repeatTimeout);
			}

			public static ITimer ScheduleAction<T>(T state, Action<T> callback, int timeout)
			{
				// A period of -1 and disposing before the callback make this fire once, with the
				// timer already disposed even if the callback throws. State is cast back to T.
				return Start(x =>
				{
					x.Dispose();
					callback((T)x.State);
				}, state, timeout, -1);
			}

			public static ITimer ScheduleAction(Action callback, int timeout)
			{
				return Start(x =>
				{
					x.Dispose();
					callback();
				}, null, timeout, -1);
			}

			public static ITimer Repeat(Action<ITimer> callback, object state, int timeout)
			{
				// Due time and period are equal, so a timeout of 500 gives a first tick at 500 and
				// then one every 500.
				return Start(callback, state, timeout, timeout);
			}

			public static ITimer Repeat(Action<ITimer> callback, int timeout)
			{
				return Start(callback, null, timeout, timeout);
			}

			public static ITimer Repeat(Action callback, int timeout)
			{
				return Start(x => callback(), null, timeout, timeout);
			}
		}

		public static class Background
		{
			/// <summary>
			/// This is private, so background timers can only be started through the wrappers
			/// below.
			/// </summary>
			static ITimer Start(Action<ITimer> callback, object state, int dueTime, int repeat)
			{
				return Service<ITimerFactory>.GetInstance().CreateAndStartBackgroundTimer(callback, state, dueTime, repeat);
			}

			public static ITimer ScheduleAction(Action<object> callback, object state, int timeout)
			{
				// This fires once: the period is -1, and the timer is disposed before the callback
				// receives its state.
				return Start(x =>
				{
					x.Dispose();
					callback(x.State);
				}, state, timeout, -1);
			}

			public static ITimer ScheduleAction(Action callback, int timeout)
			{
				return Start(x =>
				{
					x.Dispose();
					callback();
				}, null, timeout, -1);
			}

			public static ITimer Repeat(Action<ITimer> callback, object state, int timeout)
			{
				return Start(callback, state, timeout, timeout);
			}

			public static ITimer Repeat(Action<ITimer> callback, int timeout)
			{
				return Start(callback, null, timeout, timeout);
			}

			public static ITimer Repeat(Action callback, int timeout)
			{
				// The parameterless callback is wrapped in a lambda that ignores the timer
				// argument, so the caller gets no handle inside the callback for stopping it; the
				// returned timer must be kept for that.
				return Start(x => callback(), null, timeout, timeout);
			}
		}
	}
}
