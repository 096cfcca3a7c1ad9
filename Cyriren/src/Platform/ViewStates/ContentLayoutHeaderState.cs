namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Header with optional title and right-side views as ids.
/// </summary>
internal class ContentLayoutHeaderState : BaseContentState<ContentLayoutHeaderState>
{
    public override ViewStateComponent Component => ViewStateComponent.ContentLayoutHeader;
    public ViewId? RightContent { get; set; }
    public ViewId? Title { get; set; }

    protected override bool Equals(ContentLayoutHeaderState other)
    {
        return Title.Equals(other.Title) && RightContent.Equals(other.RightContent) && base.Equals(other);
    }
}
