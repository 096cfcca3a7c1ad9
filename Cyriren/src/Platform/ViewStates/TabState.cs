namespace Cyriren.Platform.ViewStates;

internal class TabState : BaseViewState<TabState>
{
    public override ViewStateComponent Component => ViewStateComponent.Tab;

    public string? Text { get; set; }

    public int? Count { get; set; }

    protected override bool Equals(TabState other)
    {
        // Text is compared ordinally, so a change in case counts as a change. A null Count is
        // equal only to a null Count.
        return string.Equals(Text, other.Text, StringComparison.Ordinal)
               && Count.Equals(other.Count)
               && base.Equals(other);
    }
}
