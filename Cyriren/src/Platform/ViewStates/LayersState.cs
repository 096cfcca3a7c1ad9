using System.Collections.Generic;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Stacked layers above a host view.
/// </summary>
internal class LayersState : BaseViewState<LayersState> {
  public override ViewStateComponent Component => ViewStateComponent.Layers;

  public List<ViewId> Layers { get; set; }
  public ViewId Host { get; set; }

  /// <summary>
  /// Layers compare in order through ListEqual.
  /// </summary>
  protected override bool Equals(LayersState other) {
    return Host.Equals(other.Host) &&
           Layers.ListEqual(other.Layers) &&
           base.Equals(other);
  }
}
