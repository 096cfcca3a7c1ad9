/*
 * Queues an action to run on the main thread.
 */
using System;

namespace Cyriren.Presentation;

interface IMainThreadDispatcher
{
	void BeginInvoke(Action action);
}
