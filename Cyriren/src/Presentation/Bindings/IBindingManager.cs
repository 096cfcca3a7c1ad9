/*
 * Binds views to elements, unbinds them, and queries bound elements and matching controller types.
 */
using System;

namespace Cyriren.Presentation.Bindings
{
	internal interface IBindingManager
	{
		void Bind(object view, object element);

		void Unbind(object view);

		void UnbindAllViewsFromElement(object element);

		object GetBindedElement(object view);

		Type[] GetBindingControllerTypes(object view, object element);
	}
}
