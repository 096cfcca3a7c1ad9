using System;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Expandable plate with titles; it derives from BaseViewState, not BaseContentState like
/// ExpandableBlockState.
/// </summary>
internal class ExpandablePlateWithTitlesState : BaseViewState<ExpandablePlateWithTitlesState> {
  public override ViewStateComponent Component => ViewStateComponent.ExpandablePlateWithTitles;
  public string Title { get; init; }
  public string Subtitle { get; init; }
  public SubtitlePlacement? SubtitlePlacementType { get; init; }
  public SubtitleVisibility? SubtitleVisibility { get; init; }
  public TypographyColorVariant? SubtitleColorVariant { get; init; }
  /// <summary>
  /// Settable, so the expanded flag can change after creation.
  /// </summary>
  public bool Expanded { get; set; }

  /// <summary>
  /// Titles compare ordinally; the nullable subtitle options are equal only when both are null or
  /// both hold equal values.
  /// </summary>
  protected override bool Equals(ExpandablePlateWithTitlesState other) {
    return Expanded.Equals(other.Expanded)
           && string.Equals(Title, other.Title, StringComparison.Ordinal)
           && string.Equals(Subtitle, other.Subtitle, StringComparison.Ordinal)
           && Equals(SubtitlePlacementType, other.SubtitlePlacementType)
           && Equals(SubtitleVisibility, other.SubtitleVisibility)
           && Equals(SubtitleColorVariant, other.SubtitleColorVariant)
           && base.Equals(other);
  }
}
