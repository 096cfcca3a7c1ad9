namespace Cyriren.Platform.ViewStates;

/// <summary>
/// View state for a menu item. It is compared with the previous state so only a changed item is
/// sent.
/// </summary>
internal class MenuItemState : BaseContentState<MenuItemState>
{
    public override ViewStateComponent Component => ViewStateComponent.MenuItem;

    public bool Readonly { get; set; }

    public bool Selected { get; set; }

    /// <summary>
    /// Two states are equal only when both flags and the base content state match.
    /// </summary>
    protected override bool Equals(MenuItemState other)
    {
        return Readonly.Equals(other.Readonly) &&
            Selected.Equals(other.Selected) &&
            base.Equals(other);
    }

    /// <summary>
    /// All instances share one default array unless this property is replaced.
    /// </summary>
    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.Click,
        ViewStateEventType.MouseEnter,
        ViewStateEventType.MouseLeave
    ];
}
