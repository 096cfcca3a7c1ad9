/*
 * An element that can be executed and raises a Click event.
 */
using System;

namespace Cyriren.Presentation.Elements.Internal
{
	internal interface IExecutable : IElement
	{
		event EventHandler Click;

		void Execute();
	}
}
