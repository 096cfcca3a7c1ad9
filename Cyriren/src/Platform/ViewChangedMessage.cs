namespace Cyriren.Platform;

/// <summary>
/// Message payload that carries the identifier of a view whose contents changed.
/// </summary>
internal class ViewChangedMessage
{
    public int ViewId { get; set; }
}
