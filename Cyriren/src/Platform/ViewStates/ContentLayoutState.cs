namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Layout with an optional header view id.
/// </summary>
internal class ContentLayoutState : BaseContentState<ContentLayoutState>
{
    public override ViewStateComponent Component => ViewStateComponent.ContentLayout;
    public ViewId? Header { get; set; }

    protected override bool Equals(ContentLayoutState other)
    {
        return Header.Equals(other.Header) && base.Equals(other);
    }
}
