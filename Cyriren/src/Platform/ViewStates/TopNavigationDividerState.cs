/*
 * State for a top navigation divider with no fields of its own.
 */
namespace Cyriren.Platform.ViewStates;

internal class TopNavigationDividerState : BaseViewState<TopNavigationDividerState>
{
    public override ViewStateComponent Component => ViewStateComponent.TopNavigationDivider;
}
