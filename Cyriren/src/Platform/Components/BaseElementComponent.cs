/*
 * Base for components bound to a single presentation element. The view id is derived from that
 * element, and the component counts as hidden whenever IsHiddenElement reports the element hidden.
 */
using Cyriren.Platform;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
  internal abstract class BaseElementComponent<T> : BaseComponent, IHidableComponent where T : Element
  {
    public BaseElementComponent(T element) : base(GetViewId(element))
    {
      Element = element;
    }

    protected T Element { get; }

    public virtual bool Hidden => IsHiddenElement(Element);
  }
}
