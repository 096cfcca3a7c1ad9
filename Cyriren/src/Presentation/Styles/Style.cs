using System.Runtime.CompilerServices;

namespace Cyriren.Presentation.Styles;

/// <summary>
/// Keys are CSS-style property names with the first letter lowered, such as "flexGrow". A null
/// value means the key is absent, never a stored null.
/// </summary>
internal class Style : Dictionary<string, object>
{
    private static string LowerCaseFirstLetter(string value)
    {
        var charArray = value.ToCharArray();
        // The caller guarantees a non-empty string, because SetProperty returns early on empty.
        // Only the first character changes: "FlexGrow" becomes "flexGrow", and "flex-wrap" stays
        // as it is.
        charArray[0] = char.ToLowerInvariant(charArray[0]);

        return new string(charArray);
    }

    public Style()
    {
    }

    /// <summary>
    /// This copies the entries as they are and does not pass through SetProperty, so keys are not
    /// normalized again.
    /// </summary>
    public Style(Style style) : base(style)
    {
    }

    public Style(Dictionary<string, object>? values)
    {
        if (values is null)
        {
            return;
        }

        foreach (var item in values)
        {
            // Entries pass through SetProperty, so keys are lowercased and null values are
            // dropped.
            SetProperty(item.Key, item.Value);
        }
    }

    public Style(string propertyName, object? value)
    {
        SetProperty(propertyName, value);
    }

    public void Merge(Style? style)
    {
        if (style is null)
        {
            return;
        }

        foreach (var item in style)
        {
            // Merge copies raw entries and skips SetProperty, so incoming keys win over existing
            // ones as they stand.
            this[item.Key] = item.Value;
        }
    }

    public override int GetHashCode()
    {
        // The hash is by reference while Equals is by content, so equal styles can hash
        // differently and should not be used as keys.
        return base.GetHashCode();
    }

    public override bool Equals(object? obj)
    {
        if (obj is not Style other)
        {
            return false;
        }

        // Checking Count first, together with the loop below, proves that the key sets match both
        // ways.
        if (Count != other.Count)
        {
            return false;
        }

        foreach (var item in other)
        {
            if (!TryGetValue(item.Key, out var value) || !Equals(item.Value, value))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// A null or empty name is silently ignored.
    /// </summary>
    public void SetProperty(string? propertyName, object? value)
    {
        if (string.IsNullOrEmpty(propertyName))
        {
            return;
        }

        var key = LowerCaseFirstLetter(propertyName);

        if (value is null)
        {
            // Assigning null clears the property, so callers can unset a value through any setter.
            if (ContainsKey(key))
            {
                Remove(key);
            }

            return;
        }

        this[key] = value;
    }

    public Style WithProperty(string propertyName, object? value)
    {
        SetProperty(propertyName, value);

        // Returns the same instance, not a copy, so chained calls change the original.
        return this;
    }

    protected void Set<T>(T? value, [CallerMemberName] string? propertyName = null)
    {
        SetProperty(propertyName, value);
    }
}
