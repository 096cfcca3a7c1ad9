namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Content state that carries view ids placed before, after, or fading after the content.
/// </summary>
class WithParticlesState : BaseContentState<WithParticlesState> {
    public override ViewStateComponent Component => ViewStateComponent.WithParticles;

    public          object?      As             { get; init; }
    public          List<ViewId> FadingSuffix   { get; set; }
    public          List<ViewId> Prefix         { get; set; }
    public          List<ViewId> Suffix         { get; set; }

    /// <summary>
    /// Equality compares all three id lists with ListEqual, and compares As with object.Equals.
    /// </summary>
    protected override bool Equals(WithParticlesState other) => FadingSuffix.ListEqual(other.FadingSuffix) &&
                                                                Prefix.ListEqual(other.Prefix) &&
                                                                Suffix.ListEqual(other.Suffix) &&
                                                                object.Equals(As, other.As) &&
                                                                base.Equals(other);
}
