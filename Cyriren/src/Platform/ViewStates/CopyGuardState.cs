namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes the copy guard content view state.
/// </summary>
internal class CopyGuardState : BaseContentState<CopyGuardState>
{
    /// <inheritdoc/>
    public override ViewStateComponent Component => ViewStateComponent.CopyGuard;
}
