/*
 * Renders an element with the renderer registered for it and binds the resulting view to the
 * element. It returns null when no renderer is found or the renderer produces no view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Rendering
{
    internal sealed partial class RenderingService : IRenderingService
    {
        private Dictionary<Type, IRenderer> _renderers;

        public object RenderAndBindView(Element element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            InitRenderers();
            IRenderer renderer = FindRenderer(element);
            if (renderer == null)
                return null;
            object view = renderer.Render(element);
            if (view == null)
                return null;

            Service<IBindingManager>.GetInstance().Bind(view, element);
            return view;
        }

        private void InitRenderers()
        {
            if (_renderers != null)
                return;

            // Built once, on first use, keyed by ElementType; ToDictionary throws
            // ArgumentException if two renderers share an element type.
            _renderers = Service<IRenderer>.GetAllInstances().ToDictionary(x => x.ElementType);
        }
    }
}
