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
    /// Two states are equal only when both flags and the base content state match.
    /// </summary>
    protected override bool Equals(PlateState other)
    {
        return Readonly.Equals(other.Readonly) &&
            Selected.Equals(other.Selected) &&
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
