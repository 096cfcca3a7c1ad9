/*
 * State for a side navigation divider; it has no fields of its own, so equality rests on the base
 * state.
 */
namespace Cyriren.Platform.ViewStates;

internal class SideNavigationDividerState : BaseViewState<SideNavigationDividerState>
{
    public override ViewStateComponent Component => ViewStateComponent.SideNavigationDivider;

    protected override bool Equals(SideNavigationDividerState other) => base.Equals(other);
}
