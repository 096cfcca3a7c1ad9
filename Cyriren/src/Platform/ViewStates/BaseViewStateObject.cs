namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Gives states identity by Id and value equality through the subclass.
/// </summary>
internal abstract class BaseViewStateObject<T> where T : BaseViewStateObject<T>
{
    public ViewId Id { get; set; }

    /// <summary>
    /// The hash uses only Id, so it stays stable when other fields change.
    /// </summary>
    public override int GetHashCode()
    {
        return (int) Id;
    }

    /// <summary>
    /// Sealed so equality always requires the same concrete type and the same Id before fields
    /// compare.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is T other && Id.Equals(other.Id) && Equals(other);
    }

    protected abstract bool Equals(T other);
}
