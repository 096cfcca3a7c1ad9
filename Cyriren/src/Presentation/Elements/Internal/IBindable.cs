/*
 * Binds a view to a set of controllers; Unbind takes the same view back off.
 */
using Cyriren.Presentation.Bindings;
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements.Internal;

interface IBindable
{
	void Bind(object view, IEnumerable<IController> controllers);
	void Unbind(object view);
}
