/*
 * Animations for a page view. Push, pop and root replacement each receive the resulting page
 * stack, and a splitter position change receives the new position; each returns a Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements.Internal
{
	internal interface ICyrirenPageView
	{
		Task AnimatePush(IList<Page> newStack);

		Task AnimatePop(IList<Page> newStack);

		Task AnimateReplaceRoot(IList<Page> newStack);

		Task AnimateChangeSplitterPosition(CyrirenPageSplitterPosition newPosition);
	}
}
