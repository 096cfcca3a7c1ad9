namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Tooltip state; placement starts at top centre so a tooltip without an explicit placement still
/// has one.
/// </summary>
class TooltipState : BaseViewState<TooltipState> {
    public TooltipState() {
        Placement = PlacementType.TopCenter;
    }

    public override ViewStateComponent Component => ViewStateComponent.Tooltip;

    public string        Text      { get; set; }
    public PlacementType Placement { get; set; }

    /// <summary>
    /// Text compares ordinally, and placement must also match for two states to be equal.
    /// </summary>
    protected override bool Equals(TooltipState other) => string.Equals(Text, other.Text, StringComparison.Ordinal) &&
                                                          Placement.Equals(other.Placement) &&
                                                          base.Equals(other);
}
