namespace Cyriren.Presentation.Bindings;

/// <summary>
/// Names the view and element types a controller binds; AddController reads them from here.
/// The same type twice means the controller binds the element alone, with no view.
/// </summary>
public interface IBindingController<VIEW, ELEMENT> : IController
{
}
