/*
 * Static shortcut that hands rendering and binding of an element to the registered
 * IRenderingService.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Rendering
{
    internal static class Renderer
    {
        public static object RenderAndBindView(Element element)
        {
            return Service<IRenderingService>.GetInstance().RenderAndBindView(element);
        }
    }
}
