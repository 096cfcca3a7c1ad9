/*
 * Builds the root element for a context from its id and RootContext.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform
{
    public interface IContextRootElementBuilder
    {
        IRootElement BuildRootElement(string contextId, RootContext context);
    }
}
