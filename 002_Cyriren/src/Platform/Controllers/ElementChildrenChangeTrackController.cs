using System.Collections.Specialized;

namespace Cyriren.Platform.Controllers;

/// <summary>
/// Binds a view under this view for every child of the element and follows the children, so the
/// whole element tree has views. Runs first, so components find their children's views bound.
/// </summary>
[RunsBeforeAll]
class ElementChildrenChangeTrackController : BindingController<View, Element>
{
    private readonly IViewManager _viewManager;

    public ElementChildrenChangeTrackController(IViewManager viewManager)
    {
        _viewManager = viewManager;
    }

    protected override void Start()
    {
        foreach (var child in Element.Children.ToList())
            BindChild(child);

        Track((INotifyCollectionChanged)Element.Children, OnChildrenChanged);
    }

    protected override void Finish()
    {
        foreach (var childView in View.Children.ToList())
            _viewManager.UnbindView(childView);
    }

    private void OnChildrenChanged(NotifyCollectionChangedEventArgs args)
    {
        // Views of elements that left the children are unbound, and new children get views.
        foreach (var childView in View.Children.Where(x => !Element.Children.Contains(x.Element)).ToList())
            _viewManager.UnbindView(childView);

        foreach (var child in Element.Children.Where(x => View.Children.All(v => v.Element != x)).ToList())
            BindChild(child);

        Publish(new ViewChangedMessage { ViewId = (int)View.Id });
    }

    private void BindChild(Element child)
    {
        _viewManager.Bind(new View(), child, View);
    }
}
