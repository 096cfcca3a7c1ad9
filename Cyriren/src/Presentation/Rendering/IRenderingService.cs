/*
 * Renders an element, binds the resulting view, and returns that view.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Rendering
{
	internal interface IRenderingService
	{
		object RenderAndBindView(Element element);
	}
}
