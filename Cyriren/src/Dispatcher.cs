/*
 * Queues actions onto the main thread through the registered dispatcher, and ignores null.
 */
using Cyriren.Presentation;

namespace Cyriren
{
	public static class Dispatcher
	{
		public static void RunOnMainThread(Action action)
		{
			if (action == null)
			{
				return;
			}

			Service<IMainThreadDispatcher>.GetInstance().BeginInvoke(action);
		}
	}
}
