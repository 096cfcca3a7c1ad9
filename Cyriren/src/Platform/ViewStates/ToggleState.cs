namespace Cyriren.Platform.ViewStates;

class ToggleState : BaseViewState<ToggleState> {
    public override ViewStateComponent Component => ViewStateComponent.Toggle;

    public string Label               { get; set; }
    public bool   Value               { get; set; }
    public bool   Disabled            { get; set; }
    public bool   Shrink              { get; set; }

    /// <summary>
    /// Label compares ordinally, so labels differing only in case or culture form count as a
    /// change.
    /// </summary>
    protected override bool Equals(ToggleState other) => string.Equals(Label, other.Label, StringComparison.Ordinal)   &&
                                                         Value.Equals(other.Value)                                     &&
                                                         Disabled.Equals(other.Disabled)                               &&
                                                         Shrink.Equals(other.Shrink)                                   &&
                                                         base.Equals(other);
}
