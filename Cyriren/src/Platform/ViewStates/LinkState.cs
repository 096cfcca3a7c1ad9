using System;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Hyperlink with text, target and underline flag.
/// </summary>
internal class LinkState : BaseViewState<LinkState> {
  public override ViewStateComponent Component => ViewStateComponent.Link;

  public string Text { get; init; }

  public string Href { get; init; }

  public LinkTarget Target { get; init; }

  public bool Underline { get; init; }

  /// <summary>
  /// Text and Href compare ordinally; a null Target equals only null.
  /// </summary>
  protected override bool Equals(LinkState other) {
    return string.Equals(Text, other.Text, StringComparison.Ordinal)
           && string.Equals(Href, other.Href, StringComparison.Ordinal)
           && Equals(Target, other.Target)
           && Underline.Equals(other.Underline)
           && base.Equals(other);
  }
}
