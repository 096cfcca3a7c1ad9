namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Icon of the 12 size, sent as type "12".
/// </summary>
internal class Icon12State : IconState<Icon12State> {
  public override string Type => "12";
  public Icon12Type Icon { get; init; }

  protected override bool Equals(Icon12State other) {
    return Icon.Equals(other.Icon) && base.Equals(other);
  }
}
