using System;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Dropdown field that reports clicks by default.
/// </summary>
internal class DropdownFieldState : BaseFieldState<DropdownFieldState> {
  public override ViewStateComponent Component => ViewStateComponent.DropdownField;

  /// <summary>
  /// Shared default array; replacing ExpectedEventTypes is fine, but editing this array changes
  /// every instance still using the default.
  /// </summary>
  private static readonly ViewStateEventType[] _defaultExpectedEventTypes = { ViewStateEventType.Click };
  public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;
  public string Value { get; set; }
  public bool? Expanded { get; set; }

  /// <summary>
  /// ExpectedEventTypes takes no part in equality, so changing it alone is not seen as a change.
  /// </summary>
  protected override bool Equals(DropdownFieldState other) {
    return string.Equals(Value, other.Value, StringComparison.Ordinal) &&
           (Expanded == other.Expanded) && base.Equals(other);
  }
}
