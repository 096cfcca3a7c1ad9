/*
 * Asks each builder in order for a context's root element and returns the first non-null result.
 */
using System.Linq;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform
{
	internal class ContextRootFactory : IContextRootFactory
	{
		private readonly List<IContextRootElementBuilder> _builders;

		public ContextRootFactory(IEnumerable<IContextRootElementBuilder> builders)
		{
			_builders = builders.ToList();
		}

		public IRootElement BuildRootElement(string contextId, RootContext rootContext)
		{
			foreach(var builder in _builders)
			{
				var element = builder.BuildRootElement(contextId, rootContext);
				if(element != null) return element;
			}

			// When no builder returns an element, or none are registered, the Application service
			// instance is used.
			return Service<Application>.GetInstance();
		}
	}
}
