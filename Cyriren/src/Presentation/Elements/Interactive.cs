/*
 * Base element that raises Hit when activated. The flag turns a hit arriving while handlers are
 * still running into a no-op, and finally clears it even when a handler throws.
 */
using System;

namespace Cyriren.Presentation.Elements
{
	public abstract class Interactive : Element, Internal.IInteractive
	{
		bool _invoked;
		internal Interactive()
		{
		}
		internal event EventHandler Hit;
		void Internal.IInteractive.Hit()
		{
			if (_invoked) return;
			_invoked = true;
			try
			{
				this.Hit?.Invoke(this, EventArgs.Empty);
			}
			finally
			{
				_invoked = false;
			}
		}
	}
}
