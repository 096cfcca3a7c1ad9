/*
 * Content state for side navigation with an optional variant and an optional opened flag.
 */
namespace Cyriren.Platform.ViewStates;

internal class SideNavigationState : BaseContentState<SideNavigationState>
{
    public override ViewStateComponent Component => ViewStateComponent.SideNavigation;

    public NavigationBarVariant? Variant { get; init; }

    public bool? Opened { get; init; }

    /// <summary>
    /// Two nulls compare equal here, while null against a value does not.
    /// </summary>
    protected override bool Equals(SideNavigationState other) =>
        Opened.Equals(other.Opened) &&
        Variant.Equals(other.Variant) &&
        base.Equals(other);
}
