using System.Collections.Specialized;

namespace Cyriren.Platform.Controllers;

/// <summary>
/// Binds a view under this view for every child of the element and follows the children, so the
/// whole element tree has views. Runs first, so components find their children's views bound;
/// unbinding a view unbinds its children's views too (ViewManager).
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

    private void OnChildrenChanged(NotifyCollectionChangedEventArgs args)
    {
        // Views of elements that left the children are unbound, and new children get views.
        foreach (var childView in View.Children.Where(x => !Element.Children.Contains(x.Element)).ToList())
            _viewManager.UnbindView(childView);

        foreach (var child in Element.Children.Where(x => View.Children.All(v => v.Element != x)).ToList())
            BindChild(child);

        // A view with no state of its own (a navigation stack, say) is shown by the nearest view
        // above that has one.
        var shownBy = View;
        while (shownBy is { HavingViewState: false })
            shownBy = shownBy.Parent;

        if (shownBy != null)
            Publish(new ViewChangedMessage { ViewId = (int)shownBy.Id });
    }

    private void BindChild(Element child)
    {
        _viewManager.Bind(new View(), child, View);
    }
}
