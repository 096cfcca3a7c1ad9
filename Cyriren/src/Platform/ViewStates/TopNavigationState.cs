/*
 * State for a top navigation bar split into left, optional center and right content, each
 * referring to other views by id.
 */
namespace Cyriren.Platform.ViewStates;

internal class TopNavigationState : BaseViewState<TopNavigationState>
{
    public override ViewStateComponent Component => ViewStateComponent.TopNavigation;

    public List<ViewId> LeftContent { get; set; }

    /// <summary>
    /// The center entry is left out of written JSON when it is null.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public ViewId? CenterContent { get; set; }
    
    public List<ViewId> RightContent { get; set; }

    /// <summary>
    /// Left and right lists compare through ListEqual, and the center id treats two nulls as equal.
    /// </summary>
    protected override bool Equals(TopNavigationState other) =>
        LeftContent.ListEqual(other.LeftContent) && CenterContent.Equals(other.CenterContent) &&
        RightContent.ListEqual(other.RightContent) &&
        base.Equals(other);
}
