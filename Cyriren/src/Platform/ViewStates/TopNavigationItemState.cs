/*
 * State for a top navigation item: an icon, text, selected and attention flags, and an optional
 * expanded flag, all settable after construction.
 */
namespace Cyriren.Platform.ViewStates;

internal class TopNavigationItemState : BaseViewState<TopNavigationItemState>
{
    public override ViewStateComponent Component => ViewStateComponent.TopNavigationItem;

    public Icon24Name Icon { get; set; }

    public string Text { get; set; }

    public bool Selected { get; set; }
    

    public bool Attention { get; set; }

    public bool? Expanded { get; set; }

    /// <summary>
    /// Text compares ordinally and Expanded treats two nulls as equal; all five fields must match
    /// before the base check runs.
    /// </summary>
    protected override bool Equals(TopNavigationItemState other) =>
        Icon.Equals(other.Icon) &&
        string.Equals(Text, other.Text, StringComparison.Ordinal) && Selected.Equals(other.Selected) && Attention == other.Attention &&
        Expanded.Equals(other.Expanded) &&
        base.Equals(other);
}
