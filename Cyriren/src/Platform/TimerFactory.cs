using Cyriren.Presentation;

namespace Cyriren.Platform;

/// <summary>
/// Main timers call back on the main thread, background ones on the thread pool.
/// </summary>
internal sealed class TimerFactory(IMainThreadDispatcher dispatcher) : ITimerFactory
{
	public ITimer CreateAndStartMainTimer(Action<ITimer> callback, object state, int dueTime, int period)
	{
		return new TimerHandle(x => dispatcher.BeginInvoke(() => callback(x)), state, dueTime, period);
	}

	public ITimer CreateAndStartBackgroundTimer(Action<ITimer> callback, object state, int dueTime, int period)
	{
		return new TimerHandle(callback, state, dueTime, period);
	}

	private sealed class TimerHandle : ITimer
	{
		private readonly System.Threading.Timer _timer;

		public TimerHandle(Action<ITimer> callback, object state, int dueTime, int period)
		{
			State = state;
			Period = period;
			_timer = new System.Threading.Timer(_ => callback(this), null, dueTime, period);
		}

		public int Period { get; }

		public object State { get; }

		public void Dispose() => _timer.Dispose();
	}
}
