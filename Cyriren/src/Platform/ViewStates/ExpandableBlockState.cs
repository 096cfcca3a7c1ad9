namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Expandable block with a title and a subtitle whose placement, visibility and colour are
/// optional.
/// </summary>
internal class ExpandableBlockState : BaseContentState<ExpandableBlockState> {
  public override ViewStateComponent Component => ViewStateComponent.ExpandableBlock;
  public string Title { get; init; }
  public string Subtitle { get; init; }
  public SubtitlePlacement? SubtitlePlacementType { get; init; }
  public SubtitleVisibility? SubtitleVisibility { get; init; }
  public TypographyColorVariant? SubtitleColorVariant { get; init; }
  /// <summary>
  /// Settable, unlike the other members, so the expanded flag can change after creation.
  /// </summary>
  public bool Expanded { get; set; }

  /// <summary>
  /// Title and Subtitle use ordinal comparison by default; the nullable options compare as null or
  /// equal values.
  /// </summary>
  protected override bool Equals(ExpandableBlockState other) {
    return Expanded.Equals(other.Expanded)
           && string.Equals(Title, other.Title)
           && string.Equals(Subtitle, other.Subtitle)
           && Equals(SubtitlePlacementType, other.SubtitlePlacementType)
           && Equals(SubtitleVisibility, other.SubtitleVisibility)
           && Equals(SubtitleColorVariant, other.SubtitleColorVariant)
           && base.Equals(other);
  }
}
