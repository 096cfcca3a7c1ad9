/*
 * Carries the search pattern, cancellation token and model given to a node-loading call. The
 * generic form is typed for callers and the internal form holds the model as object. Setters are
 * internal, so only this assembly fills them.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class TreeViewNodesDataRequest<MODEL>
{
    internal TreeViewNodesDataRequest()
    {
    }

    public string SearchPattern { get; internal set; }
    public MODEL Model { get; internal set; }
    public CancellationToken CancellationToken { get; internal set; }
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal sealed class TreeViewNodesDataRequest
{
    public object Model { get; internal set; }
    public string SearchPattern { get; internal set; }
    public CancellationToken CancellationToken { get; internal set; }
}
