namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Selectable plate that reacts to click and hover events by default.
/// </summary>
internal class PlateState : BaseContentState<PlateState>
{
    public override ViewStateComponent Component => ViewStateComponent.Plate;

    public bool Readonly { get; set; }

    public bool Selected { get; set; }

    /// <summary>
    /// Action buttons of the plate; null when it has none.
    /// </summary>
    public List<ViewId>? Actions { get; set; }

    /// <summary>
    /// Actions stay hidden until the plate is hovered.
    /// </summary>
    public bool HideActionsByDefault { get; set; }

    /// <summary>
    /// Two states are equal only when the flags, the actions and the base content state match.
    /// </summary>
    protected override bool Equals(PlateState other)
    {
        return Readonly.Equals(other.Readonly) &&
            Selected.Equals(other.Selected) &&
            Actions.ListEqual(other.Actions) &&
            HideActionsByDefault.Equals(other.HideActionsByDefault) &&
            base.Equals(other);
    }

    /// <summary>
    /// All instances share one default event array unless this property is replaced.
    /// </summary>
    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.Click,
        ViewStateEventType.MouseEnter,
        ViewStateEventType.MouseLeave
    ];
}
