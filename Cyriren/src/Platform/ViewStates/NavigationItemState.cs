namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Navigation entry with an icon, text, an optional counter and a background.
/// </summary>
internal class NavigationItemState : BaseViewState<NavigationItemState>
{
    public override ViewStateComponent Component => ViewStateComponent.NavigationItem;

    public NavigationIconType Icon { get; set; }

    public string? Text { get; set; }

    public bool Selected { get; set; }

    public int? Counter { get; set; }

    public CounterVariant? CounterVariant { get; set; }

    public string? Background { get; set; }

    /// <summary>
    /// A nullable counter and a nullable counter variant are equal only when both are null or both
    /// hold the same value.
    /// </summary>
    protected override bool Equals(NavigationItemState other)
    {
        return Icon.Equals(other.Icon) &&
            string.Equals(Text, other.Text) &&
            Selected.Equals(other.Selected) &&
            Counter.Equals(other.Counter) &&
            CounterVariant.Equals(other.CounterVariant) &&
            string.Equals(Background, other.Background) &&
            base.Equals(other);
    }
}
