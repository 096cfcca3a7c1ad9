/*
 * Static helpers that run work on the main thread through the registered dispatcher service, or on
 * a task-pool thread, and chain background work to a main-thread callback.
 */
using System;
using System.Threading.Tasks;

namespace Cyriren.Presentation
{
	public static class Dispatcher
	{
		public static void RunOnMainThread(Action action)
		{
			Service<IMainThreadDispatcher>.GetInstance().BeginInvoke(action);
		}

		public static void RunAsync(Action action)
		{
			Task.Factory.StartNew(action);
		}

		public static void RunAsyncThenCallbackOnUIThread(Action action, Action callback)
		{
			RunAsync(() =>
			{
				// If action throws, the callback is never posted.
				action();

				RunOnMainThread(callback);
			});
		}

		public static void RunAsyncThenCallbackOnUIThread<RESULT>(Func<RESULT> action, Action<RESULT> callback)
		{
			RunAsync(() =>
			{
				// The result is computed on the background thread and captured by PrepareCallback,
				// so the callback receives that value on the main thread.
				RunOnMainThread(PrepareCallback(callback, action()));
			});
		}

		private static Action PrepareCallback<RESULT>(Action<RESULT> callback, RESULT result)
		{
			return () => { callback(result); };
		}
	}
}
