namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Base for class-based enums: text from _value, identity from _id.
/// </summary>
internal abstract class CustomEnum<T>
    where T : CustomEnum<T>
{
    protected string _value;
    protected int _id;

    protected CustomEnum()
    {
    }

    public override string ToString()
    {
        return _value;
    }

    public override int GetHashCode()
    {
        return _id;
    }

    /// <summary>
    /// Only instances of the same T compare; two values sharing an _id are treated as equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is T other && Equals(other);
    }

    private bool Equals(CustomEnum<T> other)
    {
        return _id.Equals(other._id);
    }
}
