using System;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Single tab heading with an optional count badge.
/// </summary>
internal class HeadingTabState : BaseViewState<HeadingTabState> {
  public override ViewStateComponent Component => ViewStateComponent.HeadingTab;
  public string Text { get; set; }
  public int? Count { get; set; }

  protected override bool Equals(HeadingTabState other) {
    // A null count differs from zero.
    return string.Equals(Text, other.Text, StringComparison.Ordinal) &&
           Equals(Count, other.Count) &&
           base.Equals(other);
  }
}
