using Cyriren.Presentation.Elements;

namespace Cyriren.Platform;

/// <summary>
/// Keeps every bound view by id and announces ids that leave the tree.
/// </summary>
internal class ViewManager : IViewManager
{
    private readonly Dictionary<ViewId, View> _viewMap = new();

    public event Action<ViewId> ViewRemoved;

    /// <summary>
    /// Returns a copy, so callers may bind or unbind while iterating the result.
    /// </summary>
    public IEnumerable<View> GetAllViews()
    {
        var allViews = new View[_viewMap.Count];
        var index = 0;

        foreach (var view in _viewMap.Values)
        {
            allViews[index++] = view;
        }

        return allViews;
    }

    public View GetViewById(ViewId viewId)
    {
        return _viewMap.GetOrDefault(viewId);
    }

    /// <summary>
    /// Rebinding first tears down the old binding, including its whole subtree, before attaching
    /// the new element.
    /// </summary>
    public void Bind(View view, Element element, View parentView)
    {
        if (view.Element != null)
        {
            UnbindView(view);
        }

        // The view is given its element before the null check can fail only if element is null, in
        // which case nothing else changes.
        view.Element = element ?? throw new ArgumentNullException(nameof(element));
        view.Parent = parentView;

        if (parentView != null)
        {
            parentView.Children.Add(view);
        }

        // Registration happens before element.Bind so the element can already look the view up by
        // id.
        _viewMap[view.Id] = view;

        element.Bind(view);
    }

    /// <summary>
    /// Breadth-first teardown of the view and all descendants; views with no element are treated as
    /// already unbound.
    /// </summary>
    public void UnbindView(View view)
    {
        if (view?.Element == null)
        {
            return;
        }

        var disposeQueue = new Queue<View>();
        disposeQueue.Enqueue(view);

        while (disposeQueue.Count > 0)
        {
            var item = disposeQueue.Dequeue();

            // Children are queued before the item detaches from its parent, so the whole subtree
            // is still reachable.
            foreach (var child in item.Children)
            {
                disposeQueue.Enqueue(child);
            }

            _viewMap.TryRemove(item.Id);
            item.Element.Unbind();

            if (item.Parent != null)
            {
                item.Parent.Children.Remove(item);
                item.Parent = null;
            }

            // Clearing the element last keeps item.Element usable for the Unbind call above.
            item.Element = null;

            // Both current and previously removed ids are reported, so listeners hear about every
            // id this view held.
            foreach (var viewId in item.CurrentViewIds)
            {
                FireViewRemoved(viewId);
            }

            foreach (var viewId in item.RemovedViewIds)
            {
                FireViewRemoved(viewId);
            }
        }
    }

    private void FireViewRemoved(ViewId removedViewId)
    {
        ViewRemoved?.Invoke(removedViewId);
    }
}
