/*
 * Keeps a toolbar's child list as one leading separator followed by the toolbar's public Items,
 * and rebuilds that list whenever Items changes.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class ToolbarController : Controller<Toolbar>
{
    protected override void Start()
    {
        Element.ToolbarItems.Insert(0, new ToolbarSeparator());

        Track(Element.Items, UpdateItems);

        UpdateItems();
    }

    private void UpdateItems()
    {
        // Slot 0 holds the separator inserted in Start, so Start must run before the first
        // rebuild.
        var firstItem = Element.ToolbarItems[0];
        Element.ToolbarItems.Clear();
        Element.ToolbarItems.Add(firstItem);
        Element.ToolbarItems.AddRange(Element.Items);
    }
}
