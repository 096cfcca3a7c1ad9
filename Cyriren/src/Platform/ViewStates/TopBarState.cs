namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Top bar whose left and right sides list the view ids of child components.
/// </summary>
internal class TopBarState : BaseViewState<TopBarState>
{
    public override ViewStateComponent Component => ViewStateComponent.TopBar;

    public List<ViewId>? LeftContent { get; set; }

    public List<ViewId>? RightContent { get; set; }

    /// <summary>
    /// Each side's list is compared with ListEqual, so a change on either side marks the bar as
    /// changed.
    /// </summary>
    protected override bool Equals(TopBarState other)
    {
        return LeftContent.ListEqual(other.LeftContent) &&
            RightContent.ListEqual(other.RightContent) &&
            base.Equals(other);
    }
}
