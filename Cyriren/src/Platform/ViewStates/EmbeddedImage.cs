using System;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Image placed alongside a layout.
/// </summary>
internal class EmbeddedImage {
  public string Src { get; init; }
  public object Width { get; init; }
  public object Height { get; init; }
  internal EmbeddedImagePlacement Placement { get; init; }

  /// <summary>
  /// Hash is per instance while Equals compares by value.
  /// </summary>
  public override int GetHashCode() {
    return base.GetHashCode();
  }

  public override bool Equals(object obj) {
    // Src compares ignoring case; Width and Height through object Equals; Placement is left out.
    return obj is EmbeddedImage other && string.Equals(Src, other.Src, StringComparison.OrdinalIgnoreCase) &&
           Equals(Width, other.Width) &&
           Equals(Height, other.Height);
  }
}
