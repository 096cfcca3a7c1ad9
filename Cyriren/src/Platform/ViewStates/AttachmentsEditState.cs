namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Editable attachment list; Transfer defaults to the mock transfer unless set.
/// </summary>
internal sealed class AttachmentsEditState : BaseAttachmentsState<AttachmentsEditState>
{
    public override ViewStateComponent Component => ViewStateComponent.AttachmentsEdit;
    public object Transfer { get; init; } = new FakeAttachmentTransfer();
    public string Accept { get; init; }
    public bool? CanAdd { get; init; }
    public int? MaxCount { get; init; }

    /// <summary>
    /// Transfer compares through its own Equals, so two transfers with equal settings count as
    /// unchanged.
    /// </summary>
    protected override bool Equals(AttachmentsEditState other)
    {
        return Accept == other.Accept && CanAdd.Equals(other.CanAdd) &&
               MaxCount.Equals(other.MaxCount) && Equals(Transfer, other.Transfer) && base.Equals(other);
    }
}
