namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Navigation container; its comparison comes from the base content state.
/// </summary>
internal class NavigationState : BaseContentState<NavigationState>
{
    public override ViewStateComponent Component => ViewStateComponent.Navigation;
}
