/*
 * Names the controller, view and element types a factory pairs, and builds a controller.
 */
using System;

namespace Cyriren.Presentation.Bindings;

internal interface IBindingControllerFactory
{
	Type ControllerType { get; }
	Type ViewType { get; }
	Type ElementType { get; }

	IController CreateController();
}
