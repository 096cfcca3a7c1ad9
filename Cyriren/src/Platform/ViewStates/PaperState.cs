namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Paper container; its comparison comes from the base content state.
/// </summary>
internal class PaperState : BaseContentState<PaperState>
{
    public override ViewStateComponent Component => ViewStateComponent.Paper;
}
