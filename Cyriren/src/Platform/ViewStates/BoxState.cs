namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Plain container holding a list of child views.
/// </summary>
internal class BoxState : BaseContentState<BoxState>
{
    public override ViewStateComponent Component => ViewStateComponent.Box;
}
