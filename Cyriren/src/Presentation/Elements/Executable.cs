/*
 * Base for clickable elements: Click is exposed through IExecutable, and Execute raises it with a
 * guard against re-entry.
 */
using System;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    public abstract class Executable : ComplexElement, IExecutable
    {
        internal Executable() : base()
        {
        }

        private bool _executing;

        internal event EventHandler Click;
        event EventHandler IExecutable.Click
        {
            add { Click += value; }
            remove { Click -= value; }
        }

        void IExecutable.Execute()
        {
            // A nested Execute during a running handler is ignored; finally clears the flag even
            // when a handler throws, so later clicks still work.
            if (_executing)
                return;
            _executing = true;
            try
            {
                var handler = Click;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            finally
            {
                _executing = false;
            }
        }
    }
}
