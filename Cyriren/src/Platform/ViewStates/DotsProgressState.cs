namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Animated dots indicator; only the variant adds to the base state.
/// </summary>
internal class DotsProgressState : BaseViewState<DotsProgressState> {
  public override ViewStateComponent Component => ViewStateComponent.DotsProgress;
  /// <summary>
  /// Defaults to ThreeDots when no variant is set.
  /// </summary>
  public DotsProgressVariant Variant { get; init; } = DotsProgressVariant.ThreeDots;

  protected override bool Equals(DotsProgressState other) {
    return Variant.Equals(other.Variant) && base.Equals(other);
  }
}
