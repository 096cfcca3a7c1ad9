/*
 * Loads tree roots through a delegate that can be set and watched, together with a search pattern
 * and a loading flag. Each property goes through SetProperty, so changes raise notifications. The
 * generic subclass is bound to one TreeView. Each setup method builds a typed node-loading
 * delegate from an options object. Assigning that delegate wraps it in a RootsLoaderTreeNode and
 * replaces LoadRootsAsyncDelegate with an untyped closure whose result becomes the roots.
 * Whichever setup call runs last decides how the tree loads.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class TreeViewDataSource : BaseNotifyPropertyChanged
{
    private Func<TreeViewNodesDataRequest, Task<List<TreeNode>>> _loadRootsAsyncDelegate;
    /// <summary>
    /// Code in the same assembly can write this field directly, and such writes raise no change
    /// notification, unlike the SearchPattern setter.
    /// </summary>
    internal string _searchPattern;
    private bool _isLoading;
            

    internal TreeViewDataSource()
    {
    }

    internal Func<TreeViewNodesDataRequest, Task<List<TreeNode>>> LoadRootsAsyncDelegate
    {
        get => _loadRootsAsyncDelegate;
        set => SetProperty(ref _loadRootsAsyncDelegate, value);
    }

    internal string SearchPattern
    {
        get => _searchPattern;
        set => SetProperty(ref _searchPattern, value);
    }
            

    public bool IsLoading
    {
        get => _isLoading;
        // Callers can watch the loading state, but only this assembly can change it.
        internal set => SetProperty(ref _isLoading, value);
    }
}


[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class TreeViewDataSource<MODEL> : TreeViewDataSource
{
    private Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> _loadNodesAsyncDelegate;
            

    internal TreeViewDataSource(TreeView treeView)
    {
        TreeView = treeView;
    }

    internal TreeView TreeView { get; }

    internal Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> LoadNodesAsyncDelegate
    {
        get => _loadNodesAsyncDelegate;

        set
        {
            // Assigning the same delegate again keeps the existing roots loader, and
            // LoadRootsAsyncDelegate raises no new notification.
            if (_loadNodesAsyncDelegate == value)
                return;
            _loadNodesAsyncDelegate = value;

            // A new loader is made for each distinct delegate, so roots loaded through an earlier
            // delegate are not reused.
            var rootsLoader = new RootsLoaderTreeNode<MODEL>(TreeView);
            rootsLoader.LoadChildrenDelegate = _loadNodesAsyncDelegate;

            // Of the request, the closure uses only its cancellation token; its model and search
            // pattern are not passed on.
            LoadRootsAsyncDelegate = async request =>
            {
                await rootsLoader.LoadChildren(request.CancellationToken);
                // Children is read through TreeNode, the type whose list the root delegate must
                // return.
                return ((TreeNode)rootsLoader).Children;
            };
        }
    }

    public void SetupDefferedLoadingTree(Action<DefferedLoadingTreeOptions<MODEL>> configure)
    {
        var options = new DefferedLoadingTreeOptions<MODEL>();
        // A null configure action is allowed, and the delegate is then built from default options.
        configure?.Invoke(options);
        LoadNodesAsyncDelegate = options.BuildLoadDelegate();
    }

    public void SetupParentChildTree(Action<ParentChildTreeOptions<MODEL>> configure)
    {
        var options = new ParentChildTreeOptions<MODEL>();
        configure?.Invoke(options);
        // This replaces any delegate set by SetupDefferedLoadingTree, and the reverse also holds.
        LoadNodesAsyncDelegate = options.BuildLoadDelegate();
    }
}
