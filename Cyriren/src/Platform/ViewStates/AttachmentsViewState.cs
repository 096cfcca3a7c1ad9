namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Read-only attachment list with no fields beyond the shared base.
/// </summary>
internal sealed class AttachmentsViewState : BaseAttachmentsState<AttachmentsViewState>
{
    public override ViewStateComponent Component => ViewStateComponent.AttachmentsView;
}
