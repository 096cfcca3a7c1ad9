namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes the icon 20 content state.
/// </summary>
internal class Icon20State : IconState<Icon20State>
{
    /// <inheritdoc/>
    public override string Type => "20";
    
    /// <summary>
    /// Gets the icon type.
    /// </summary>
    public Icon20Name Icon { get; init; }
    
    /// <inheritdoc/>
    protected override bool Equals(Icon20State other)
    {
        // Only Icon is compared here; everything else is left to the base class, and Type is the
        // same fixed value for every instance of this class.
        return Icon.Equals(other.Icon) &&
               base.Equals(other);
    }
}
