namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Shared fields for attachment lists, viewed or edited.
/// </summary>
internal abstract class BaseAttachmentsState<T> : BaseViewState<T>
    where T : BaseAttachmentsState<T>
{
    public string Label { get; init; }
    public bool Attention { get; init; }
    public string SelectedFileId { get; init; }
    public List<FileAttachment> Files { get; init; }

    /// <summary>
    /// Files compare item by item through ListEqual, relying on FileAttachment value equality.
    /// </summary>
    protected override bool Equals(T other)
    {
        return Label == other.Label && Attention == other.Attention && SelectedFileId == other.SelectedFileId &&
               Files.ListEqual(other.Files) && base.Equals(other);
    }
}
