/*
 * A tree node holding a model, a nullable children flag, an icon, loaded children and the delegate
 * that fetches them.
 */
using Cyriren.Presentation.Elements;
namespace Cyriren.Presentation.Elements;

public sealed class Node<MODEL>
{
    public MODEL Model { get; set; }

    public bool? HasChildren { get; set; }

    public IconType Icon { get; set; }

    public List<Node<MODEL>> Children { get; set; }

    public Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> LoadChildrenDelegate { get; set; }
}
