namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Scrollable container of its content; its comparison comes from the base content state.
/// </summary>
internal class ScrollLayoutState : BaseContentState<ScrollLayoutState>
{
    public override ViewStateComponent Component => ViewStateComponent.ScrollLayout;
}
