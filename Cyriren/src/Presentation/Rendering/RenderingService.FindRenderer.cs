using System;
using System.Collections.Generic;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Rendering
{
    internal sealed partial class RenderingService
    {
        /// <summary>
        /// The renderer of the element's own type wins; otherwise that of its nearest base type.
        /// Null when none fits.
        /// </summary>
        private IRenderer FindRenderer(Element element)
        {
            for (Type type = element.GetType(); type != null; type = type.BaseType)
            {
                if (_renderers.TryGetValue(type, out IRenderer renderer))
                    return renderer;
            }

            return null;
        }
    }
}
