/*
 * Points to another element's view. It renders no state of its own and reports that element's
 * hierarchy id, looked up each time Id is read, so the element must be bound to a view by then. It
 * counts as hidden when the delegate returns null.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

class ElementReference : BaseComponent, IHidableComponent
{
    Func<Element?> _getElement;

    public ElementReference(Element element) :base(null)
    {
        this._getElement = () => element;
    }

    public ElementReference(Func<Element?> getElement): base(null)
    {
        this._getElement = getElement;
    }

    public override ViewId Id => _getElement()!.BindedView!.HierrachyId;

    public bool Hidden
    {
        get
        {
            var element = _getElement();

            if (element == null)
                return true;

            return IsHiddenElement(element);
        }
    }

    protected override IViewState? BuildViewState()
    {
        return null;
    }
}
