namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Expandable content plate holding only an expanded flag.
/// </summary>
internal class ExpandablePlateState : BaseContentState<ExpandablePlateState> {
  public override ViewStateComponent Component => ViewStateComponent.ExpandablePlate;
  public bool Expanded { get; set; }

  /// <summary>
  /// Equal when expanded matches and the base content state matches.
  /// </summary>
  protected override bool Equals(ExpandablePlateState other) {
    return Expanded.Equals(other.Expanded)
           && base.Equals(other);
  }
}
