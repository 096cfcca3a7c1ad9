namespace Cyriren.Platform.ViewStates;

internal class StatusIcon
{
    public Icon18Type Name { get; set; }

    public PaletteColorVariant ColorVariant { get; set; }

    /// <summary>
    /// The hash uses the same two fields that Equals compares, so equal icons always hash alike and
    /// work as dictionary keys.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(Name, ColorVariant);
    }

    public override bool Equals(object? obj)
    {
        if (obj is not StatusIcon other)
        {
            return false;
        }

        // Both fields have to match. An object of any other type, or null, never equals a
        // StatusIcon.
        return Name.Equals(other.Name) && ColorVariant.Equals(other.ColorVariant);
    }
}

internal class StatusIconState : BaseViewState<StatusIconState>
{
    public override ViewStateComponent Component => ViewStateComponent.StatusIcon;

    public ViewId Icon { get; init; }

    public PaletteColorVariant? ColorVariant { get; init; }

    public int? Rotate { get; set; }

    public int? Size { get; set; }

    /// <summary>
    /// Nullable fields are compared by value, and two nulls are equal, so an unset Rotate or Size
    /// does not count as a change.
    /// </summary>
    protected override bool Equals(StatusIconState other)
    {
        return Icon.Equals(other.Icon)
               && ColorVariant.Equals(other.ColorVariant)
               && Rotate.Equals(other.Rotate)
               && Size.Equals(other.Size)
               && base.Equals(other);
    }
}
