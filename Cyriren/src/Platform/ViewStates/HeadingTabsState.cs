namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Tab strip whose selected tab is given by index.
/// </summary>
internal class HeadingTabsState : BaseContentState<HeadingTabsState> {
  public override ViewStateComponent Component => ViewStateComponent.HeadingTabs;
  public int SelectedTab { get; set; }

  /// <summary>
  /// Equal when the selected index and the base content state match.
  /// </summary>
  protected override bool Equals(HeadingTabsState other) {
    return SelectedTab.Equals(other.SelectedTab)
           && base.Equals(other);
  }
}
