/*
 * Internal contract with the same shape: builds a context's root element from its id.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform
{
    internal interface IContextRootFactory
    {
        IRootElement BuildRootElement(string contextId, RootContext rootContext);
    }
}
