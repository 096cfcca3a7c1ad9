/*
 * Container whose children are ToolbarItems; the public Items collection holds the buttons, and
 * ToolbarController copies them into ToolbarItems behind a leading separator.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

public class Toolbar : Container
{
    internal ObservableCollection<Element> ToolbarItems { get; } = new();

    public ObservableCollection<ToolbarButtonBase> Items { get; } = new();

    public Toolbar()
    {
        AttachChildrenCollection(ToolbarItems);
    }

    public Toolbar(params ToolbarButtonBase[] items) : this()
    {
        Items.AddRange(items);
    }
}
