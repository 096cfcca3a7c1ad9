namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Divider with no own properties, so only the base comparison applies.
/// </summary>
internal class TopBarDividerState : BaseViewState<TopBarDividerState>
{
    public override ViewStateComponent Component => ViewStateComponent.TopBarDivider;
}
