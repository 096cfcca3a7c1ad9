namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Rating control; its properties are init-only, so a new state is built for each change.
/// </summary>
internal class RatingState : BaseViewState<RatingState>
{
    public override ViewStateComponent Component => ViewStateComponent.Rating;

    public int? Value { get; init; }

    public bool Readonly { get; init; }

    public int? Max { get; init; }

    /// <summary>
    /// Value and Max are nullable; an unset rating differs from 0.
    /// </summary>
    protected override bool Equals(RatingState other)
    {
        return Value.Equals(other.Value) &&
            Readonly.Equals(other.Readonly) &&
            Max.Equals(other.Max) &&
            base.Equals(other);
    }
}
