using System;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Image with CSS-style width and height strings.
/// </summary>
internal class ImageViewState : BaseViewState<ImageViewState> {
  public override ViewStateComponent Component => ViewStateComponent.ImageView;
  public string Width { get; set; }
  public string Height { get; set; }
  /// <summary>
  /// Null means no ratio is given; a null differs from any number.
  /// </summary>
  public double? AspectRatio { get; set; }
  /// <summary>
  /// Defaults to None rather than null.
  /// </summary>
  public ObjectFit ObjectFit { get; set; } = ObjectFit.None;
  public string Src { get; set; }
  public string SrcSet { get; set; }

  /// <summary>
  /// Every field compares exactly; Src here is case-sensitive, unlike EmbeddedImage.
  /// </summary>
  protected override bool Equals(ImageViewState other) {
    return string.Equals(Width, other.Width, StringComparison.Ordinal) 
        && string.Equals(Height, other.Height, StringComparison.Ordinal)
        && AspectRatio.Equals(other.AspectRatio)
        && ObjectFit.Equals(other.ObjectFit)
        && string.Equals(Src, other.Src, StringComparison.Ordinal)
        && string.Equals(SrcSet, other.SrcSet, StringComparison.Ordinal)
        && base.Equals(other);
  }
}
