/*
 * Describes a side navigation item shown as an image, with one source string for ClosedSrc and one
 * for OpenedSrc, and compares states field by field before deferring to the base state.
 */
namespace Cyriren.Platform.ViewStates;

internal class SideNavigationImageItemState : BaseViewState<SideNavigationImageItemState>
{
    public override ViewStateComponent Component => ViewStateComponent.SideNavigationImageItem;

    /// <summary>
    /// Active takes part in equality, so toggling it alone makes two states unequal.
    /// </summary>
    public bool Active { get; set; }

    public string ClosedSrc { get; set; }

    public string OpenedSrc { get; set; }

    public NavigationImageItemBehavior Behavior { get; set; }

    /// <summary>
    /// Src strings compare ordinally, so a difference only in case makes the items unequal.
    /// </summary>
    protected override bool Equals(SideNavigationImageItemState other) =>
        string.Equals(ClosedSrc, other.ClosedSrc, StringComparison.Ordinal) &&
        string.Equals(OpenedSrc, other.OpenedSrc, StringComparison.Ordinal) &&
        Active.Equals(other.Active) &&
        Behavior.Equals(other.Behavior) &&
        base.Equals(other);
}
