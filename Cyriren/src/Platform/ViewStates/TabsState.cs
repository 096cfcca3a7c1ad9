namespace Cyriren.Platform.ViewStates;

/// <summary>
/// This state is just a container for the <see cref="BaseContentState{TState}.Children"/>.
/// </summary>
internal class TabsState : BaseContentState<TabsState>
{
    public override ViewStateComponent Component => ViewStateComponent.Tabs;

    /// <summary>
    /// Changing SelectedTab marks the state as changed even when the children are equal.
    /// </summary>
    public int SelectedTab { get; set; }

    protected override bool Equals(TabsState other)
    {
        return SelectedTab.Equals(other.SelectedTab)
               && base.Equals(other);
    }
}
