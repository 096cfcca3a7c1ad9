using System;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Main page layout with a required navigation view and optional top bar and detail panes.
/// </summary>
internal class MainLayoutState : BaseContentState<MainLayoutState> {
  public override ViewStateComponent Component => ViewStateComponent.MainLayout;

  public ViewId Navigation { get; set; }
  /// <summary>
  /// Null means the slot is not shown.
  /// </summary>
  public ViewId? TopBar { get; set; }
  public ViewId? Details { get; set; }
  public ViewId? ExtraDetails { get; set; }
  public bool DetailsExpanded { get; set; }
  public bool SelfControlledExpand { get; set; }

  /// <summary>
  /// The nullable slots compare by value, so two nulls are equal and a null never equals a set
  /// slot.
  /// </summary>
  protected override bool Equals(MainLayoutState other) {
    return Navigation.Equals(other.Navigation)
           && Equals(TopBar, other.TopBar)
           && Equals(Details, other.Details)
           && Equals(ExtraDetails, other.ExtraDetails)
           && DetailsExpanded.Equals(other.DetailsExpanded)
           && SelfControlledExpand.Equals(other.SelfControlledExpand)
           && base.Equals(other);
  }
}
