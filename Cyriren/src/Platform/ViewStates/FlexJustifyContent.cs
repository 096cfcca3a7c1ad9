namespace Cyriren.Platform.ViewStates;

/// <summary>
/// https://drafts.csswg.org/css-align/#propdef-justify-content
/// </summary>
internal class FlexJustifyContent {
  /// <summary>
  /// CSS justify-content keywords for flex containers.
  /// </summary>
  public static readonly FlexJustifyContent FlexStart = new("flex-start");
  public static readonly FlexJustifyContent FlexEnd = new("flex-end");
  public static readonly FlexJustifyContent Center = new("center");
  public static readonly FlexJustifyContent SpaceBetween = new("space-between");
  public static readonly FlexJustifyContent SpaceAround = new("space-around");
  public static readonly FlexJustifyContent SpaceEvenly = new("space-evenly");
  private readonly string _value;

  /// <summary>
  /// Private so the only instances are the static fields.
  /// </summary>
  private FlexJustifyContent(string value) {
    _value = value;
  }

  public override string ToString() {
    return _value;
  }
}
