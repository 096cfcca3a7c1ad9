namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Top-bar entry; Expanded is nullable, so null, false and true are three distinct states.
/// </summary>
internal class TopBarItemState : BaseViewState<TopBarItemState>
{
    public override ViewStateComponent Component => ViewStateComponent.TopBarItem;

    public NavigationIconType Icon { get; set; }

    public string? Text { get; set; }

    public bool Selected { get; set; }

    public bool Attention { get; set; }

    public bool? Expanded { get; set; }

    protected override bool Equals(TopBarItemState other)
    {
        return Icon.Equals(other.Icon) &&
            string.Equals(Text, other.Text) &&
            Selected.Equals(other.Selected) &&
            Attention == other.Attention &&
            Expanded.Equals(other.Expanded) &&
            base.Equals(other);
    }
}
