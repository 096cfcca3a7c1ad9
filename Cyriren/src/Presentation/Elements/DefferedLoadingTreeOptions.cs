using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public class DefferedLoadingTreeOptions<MODEL>
{
    internal DefferedLoadingTreeOptions() {}
    
    /// <summary>
    /// A delegate that is called when the root items are being loaded
    /// <para/>
    /// When set to null, an empty collection is returned
    /// </summary>
    public Func<TreeViewRequest, Task<IEnumerable<MODEL>>> LoadRootsDelegate { get; set; }

    /// <summary>
    /// A delegate that is called when the child items are being loaded
    /// <para/>
    /// When set to null, an empty collection is returned
    /// </summary>
    public Func<MODEL, TreeViewRequest, Task<IEnumerable<MODEL>>> LoadChildrenDelegate { get; set; }

    /// <summary>
    /// A delegate for determining if an item has children
    /// <para/>
    /// When set to null, null is always returned
    /// </summary>
    public Func<MODEL, bool?> HasChildrenDelegate { get; set; }

    /// <summary>
    /// A delegate for determining the items Icon
    /// <para/>
    /// When set to null, <see langword="IconType.None"/> is always returned
    /// </summary>
    public Func<MODEL, IconType> GetIconDelegate { get; set; }

    /// <summary>
    /// Builds the delegate that loads root nodes; null option delegates are swapped for defaults
    /// once here, so later changes to the properties do not affect an already built delegate.
    /// </summary>
    internal Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> BuildLoadDelegate()
    {
        var loadRoots = LoadRootsDelegate ?? (x => Task.FromResult(Enumerable.Empty<MODEL>()));
        var hasChildren = HasChildrenDelegate ?? (x => default(bool?) );
        var getIcon = GetIconDelegate ?? (x => IconType.None);
        var loadChildrenDelegate = BuildLoadChildrenDelegate();
        
        return async r =>
        {
            IEnumerable<MODEL> items = null;
            var request = new TreeViewRequest
            {
                SearchPattern = r.SearchPattern,
                CancellationToken = r.CancellationToken
            };
                
            // Only a root request is served here; a request carrying a model is treated as an
            // error because child loading goes through each node's own LoadChildrenDelegate.
            if (r.Model is null || r.Model.Equals(default(MODEL)))
            {
                items = await loadRoots(request);
            }
            else
            {
                throw new InvalidOperationException();
            }
                
            var list =  new List<Node<MODEL>>();
            // A delegate that returns null yields an empty list rather than throwing.
            foreach (var item in items ?? Enumerable.Empty<MODEL>())
            {
                list.Add
                (
                    new Node<MODEL>
                    {
                        Model = item,
                        HasChildren = hasChildren(item),
                        Icon = getIcon(item),
                        LoadChildrenDelegate = loadChildrenDelegate
                    }
                );
            }
            return list;
        };
    }
    
    /// <summary>
    /// The returned delegate refers to itself through the captured local, so every loaded child
    /// node can load its own children to any depth.
    /// </summary>
    private Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> BuildLoadChildrenDelegate()
    {
        var hasChildren = HasChildrenDelegate ?? (x => default(bool?) );
        var loadChildren = LoadChildrenDelegate ?? ((m, r) => Task.FromResult(Enumerable.Empty<MODEL>()));
        var getIcon = GetIconDelegate ?? (x => IconType.None);
        // Declared before assignment so the lambda below can capture it; assigning it in the
        // declaration would not compile.
        Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> loadDelegate = null;
        
        loadDelegate = async r =>
        {
            var request = new TreeViewRequest
            {
                SearchPattern = r.SearchPattern,
                CancellationToken = r.CancellationToken
            };
                
            var children =  await loadChildren(r.Model, request);
            var list = new List<Node<MODEL>>();
                
            // A null result from the children delegate is treated as no children.
            foreach (var item in children ?? Enumerable.Empty<MODEL>())
            {
                list.Add
                (
                    new Node<MODEL>
                    {
                        Model = item,
                        HasChildren = hasChildren(item),
                        Icon = getIcon(item),
                        LoadChildrenDelegate = loadDelegate
                    }
                );
            }
            return list;
        };
        return loadDelegate;
    }
}
