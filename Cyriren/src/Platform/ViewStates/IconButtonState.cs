namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Button with an 18 size icon.
/// </summary>
internal class IconButtonState : BaseButtonState<IconButtonState> {
  public override ViewStateComponent Component => ViewStateComponent.IconButton;

  public Icon18Type Icon { get; set; }

  /// <summary>
  /// Equal when the icon matches and the base button state matches.
  /// </summary>
  protected override bool Equals(IconButtonState other) {
    return Icon.Equals(other.Icon) && base.Equals(other);
  }
}
