/*
 * A timer handle that exposes its period and the state object it was created with, and can be
 * disposed.
 */
using System;

namespace Cyriren
{
	public interface ITimer : IDisposable
	{
		int Period
		{
			get;
		}

		object State
		{
			get;
		}
	}
}
