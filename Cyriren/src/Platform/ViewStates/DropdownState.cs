using System;
using System.Linq;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Dropdown with items that reports changes by default.
/// </summary>
internal class DropdownState : BaseFieldState<DropdownState> {
  public override ViewStateComponent Component => ViewStateComponent.Dropdown;

  /// <summary>
  /// Shared by every instance left at the default, so it must not be edited in place.
  /// </summary>
  private static readonly ViewStateEventType[] _defaultExpectedEventTypes = { ViewStateEventType.Change };
  public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;
  public string Value { get; set; }
  public bool? Expanded { get; set; }
  /// <summary>
  /// Empty rather than null by default, since SequenceEqual below throws on a null source.
  /// </summary>
  public DropdownItem[] Items { get; set; } = Array.Empty<DropdownItem>();
  public string SelectedId { get; set; }

  protected override bool Equals(DropdownState other) {
    // Items compare in order by record value equality; ExpectedEventTypes is left out.
    return string.Equals(Value, other.Value, StringComparison.Ordinal) &&
           (Expanded == other.Expanded) && string.Equals(SelectedId, other.SelectedId, StringComparison.Ordinal) &&
           Items.SequenceEqual(other.Items) && base.Equals(other);
  }
}
