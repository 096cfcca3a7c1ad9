/*
 * Adapts a delegate to IRenderer for one element type; the constructor taking a parameterless
 * delegate ignores the element.
 */
using System;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Rendering
{
    internal sealed class FactoryRenderer<ELEMENT> : IRenderer
        where ELEMENT : Element
    {
        private readonly Func<ELEMENT, object> _render;

        public FactoryRenderer(Func<ELEMENT, object> render)
        {
            _render = render;
        }

        public FactoryRenderer(Func<object> render)
        {
            _render = x => render();
        }

        public Type ElementType
        {
            get { return typeof(ELEMENT); }
        }

        public object Render(Element element)
        {
            // An element not of type ELEMENT throws InvalidCastException.
            return _render((ELEMENT) element);
        }
    }
}
