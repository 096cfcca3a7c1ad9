/*
 * Keeps each element in the cells of a container's layout grid parented to that container. When a
 * new layout is assigned, the grid Changed handler moves to the new grid and the items resync:
 * current cell elements get the container as parent, and elements that left lose it. Finish
 * unhooks the handler and unparents all tracked items.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Presentation.Elements.Controllers;

internal class LayoutElementParentController : Controller<ContainerWithLayout>
{
    private Layout _layout;
    private List<Element> _items;

    protected override void Start()
    {
        InvokeAndTrack(() => Element.Layout, SubscribeLayout);
    }

    private void SubscribeLayout()
    {
        if (_layout == Element.Layout)
            return;

        if (_layout != null)
            _layout.Grid.Changed -= UpdateItems;

        _layout = Element.Layout;
        _layout.Grid.Changed += UpdateItems;
        UpdateItems();
    }

    private void UpdateItems()
    {
        // On the first sync there is no previous list, so nothing is unparented.
        var oldItems = _items ?? new List<Element>();
        _items = _layout.Grid.Cells.Select(x => x.Element).ToList();
        _items.ForEach(x => x.Parent = Element);

        foreach (var item in oldItems)
        {
            if (!_items.Any(x => x == item))
                item.Parent = null;
        }
    }

    protected override void Finish()
    {
        _layout.Grid.Changed -= UpdateItems;

        _items.ForEach(x => x.Parent = null);
        _items = null;
        base.Finish();
    }
}
