using System;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Raw HTML content for the front end.
/// </summary>
internal class HtmlState : BaseViewState<HtmlState> {
  public override ViewStateComponent Component => ViewStateComponent.Html;

  public string Value { get; set; }

  /// <summary>
  /// Ordinal comparison, so any character change counts as a change.
  /// </summary>
  protected override bool Equals(HtmlState other) {
    return string.Equals(Value, other.Value, StringComparison.Ordinal) && base.Equals(other);
  }
}
