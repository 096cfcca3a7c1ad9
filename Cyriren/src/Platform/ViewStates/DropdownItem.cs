using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// One menu entry; the required members must be set at creation.
/// </summary>
internal record DropdownItem {
  public required string Id { get; init; }
  public required string SelectedText { get; init; }
  public required ViewId MenuItem { get; init; }
  public bool? Active { get; init; }
  public required string Value { get; init; }
}
