namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Popover container whose placement defaults to BottomStart.
/// </summary>
internal class PopoverState : BaseContentState<PopoverState>
{
    public PopoverState()
    {
        this.Placement = PlacementType.BottomStart;
    }

    public override ViewStateComponent Component => ViewStateComponent.Popover;

    public bool? Open { get; set; }

    public PlacementType Placement { get; set; }

    /// <summary>
    /// If either side has Open set, the states always compare unequal, so the popover is re-sent
    /// every time. When both are null, placement and base content decide.
    /// </summary>
    protected override bool Equals(PopoverState other)
    {
        if (other.Open != null || this.Open != null)
        {
            // NOTE: Do not allow to set "open" state via view state
            return false;
        }

        return
            this.Open.Equals(other.Open) &&
            this.Placement.Equals(other.Placement) &&
            base.Equals(other);
    }
}
