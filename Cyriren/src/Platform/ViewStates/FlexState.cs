namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Flex box; it reports the Box component and GridState does too.
/// </summary>
internal class FlexState : BaseContentState<FlexState> {
  public FlexState() {
    // Style is created here and has no setter, so it is never null; change it through its members.
    Style = new FlexStyle();
  }

  /// <summary>
  /// Shared with GridState, so the component alone does not tell flex from grid.
  /// </summary>
  public override ViewStateComponent Component => ViewStateComponent.Box;

  public FlexStyle Style { get; }
}
