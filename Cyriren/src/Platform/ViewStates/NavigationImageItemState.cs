namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Navigation entry shown as an image, with separate sources for the closed and opened looks.
/// </summary>
internal class NavigationImageItemState : BaseViewState<NavigationImageItemState>
{
    public override ViewStateComponent Component => ViewStateComponent.NavigationImageItem;

    public bool Active { get; set; }

    public string? ClosedSrc { get; set; }

    public string? OpenedSrc { get; set; }

    public NavigationImageItemBehavior Behavior { get; set; }

    /// <summary>
    /// Both image sources are compared with ordinal string equality; null equals only null.
    /// </summary>
    protected override bool Equals(NavigationImageItemState other)
    {
        return string.Equals(ClosedSrc, other.ClosedSrc) &&
            string.Equals(OpenedSrc, other.OpenedSrc) &&
            Active.Equals(other.Active) &&
            Behavior.Equals(other.Behavior) &&
            base.Equals(other);
    }
}
