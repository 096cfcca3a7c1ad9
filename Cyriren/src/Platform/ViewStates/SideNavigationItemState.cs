/*
 * Describes a side navigation item with an icon, text, selection flag, optional counter and
 * background, and compares two items on all of these plus the base state.
 */
namespace Cyriren.Platform.ViewStates;

internal class SideNavigationItemState : BaseViewState<SideNavigationItemState>
{
    public override ViewStateComponent Component => ViewStateComponent.SideNavigationItem;

    public Icon24Name Icon { get; set; }

    public string Text { get; set; }

    public bool Selected { get; set; }

    /// <summary>
    /// A Counter of 0 and a null Counter are different values, so items differing only that way
    /// compare unequal.
    /// </summary>
    public int? Counter { get; set; }

    public CounterVariant? CounterVariant { get; set; }

    public ComponentColorVariant? CounterColorVariant { get; set; }

    /// <summary>
    /// A null Background never equals a set color.
    /// </summary>
    public ComponentColorVariant? Background { get; set; }

    /// <summary>
    /// Nullable counter fields compare by value, and null equals null, so two items with no counter
    /// match.
    /// </summary>
    protected override bool Equals(SideNavigationItemState other) =>
        Icon.Equals(other.Icon) &&
        string.Equals(Text, other.Text, StringComparison.Ordinal) &&
        Selected.Equals(other.Selected) &&
        Counter.Equals(other.Counter) &&
        CounterVariant.Equals(other.CounterVariant) &&
        CounterColorVariant.Equals(other.CounterColorVariant) &&
        Background.Equals(other.Background) &&
        base.Equals(other);
}
