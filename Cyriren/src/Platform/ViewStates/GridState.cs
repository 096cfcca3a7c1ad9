namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Grid box; it reports the Box component, the same as FlexState.
/// </summary>
internal class GridState : BaseContentState<GridState> {
  public GridState() {
    // Style is always created here and cannot be replaced.
    Style = new GridStyle();
  }

  public override ViewStateComponent Component => ViewStateComponent.Box;

  public GridStyle Style { get; }
}
