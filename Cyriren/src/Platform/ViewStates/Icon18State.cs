namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Icon of the 18 size, sent as type "18".
/// </summary>
internal class Icon18State : IconState<Icon18State> {
  public override string Type => "18";
  public Icon18Type Icon { get; init; }

  protected override bool Equals(Icon18State other) {
    return Icon.Equals(other.Icon) && base.Equals(other);
  }
}
