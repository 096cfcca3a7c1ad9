namespace Cyriren.Platform.ViewStates;

/// <summary>
/// One attached file, compared by value so state diffs see unchanged files as equal.
/// </summary>
internal sealed class FileAttachment
{
    public string Id { get; init; }
    public string Name { get; init; }
    public string Extension { get; init; }

    public override int GetHashCode()
    {
        return HashCode.Combine(Id, Name, Extension);
    }

    public override bool Equals(object obj)
    {
        return obj is FileAttachment other &&
            Id == other.Id && Name == other.Name && Extension == other.Extension;
    }

    /// <summary>
    /// Name and Extension are joined as they are, so any dot must already be part of Extension.
    /// </summary>
    public override string ToString()
    {
        return Name + Extension;
    }
}
