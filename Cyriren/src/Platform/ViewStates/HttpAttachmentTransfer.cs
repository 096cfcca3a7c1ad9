namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Transfer kind that uploads and removes files through the given URLs.
/// </summary>
internal sealed class HttpAttachmentTransfer : AttachmentTransfer
{
    public override string Type => "Http";

    public string UploadUrl { get; init; }
    public string RemoveUrl { get; init; }

    public override int GetHashCode()
    {
        return HashCode.Combine(Type, UploadUrl, RemoveUrl);
    }

    /// <summary>
    /// Comparison is ordinal and null-tolerant on both URLs.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is HttpAttachmentTransfer other
               && string.Equals(UploadUrl, other.UploadUrl) && string.Equals(RemoveUrl, other.RemoveUrl);
    }
}
