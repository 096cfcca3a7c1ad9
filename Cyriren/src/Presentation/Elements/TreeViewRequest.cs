/*
 * Carries a search pattern and cancellation token; only this assembly can create or fill it.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class TreeViewRequest
{
    internal TreeViewRequest()
    {
    }

    public string SearchPattern { get; internal set; }
    public CancellationToken CancellationToken { get; internal set; }
}
