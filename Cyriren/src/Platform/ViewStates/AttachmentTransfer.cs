namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes how attachments are sent; Type names the kind for the receiving side.
/// </summary>
internal abstract class AttachmentTransfer
{
    public abstract string Type { get; }
}
