namespace Cyriren.Platform.ViewStates;

/// <summary>
/// https://drafts.csswg.org/css-align/#align-items-property
/// </summary>
internal class FlexAlignItems {
  /// <summary>
  /// Values of the CSS align-items property; ToString returns the CSS keyword.
  /// </summary>
  public static readonly FlexAlignItems Stretch = new("stretch");
  public static readonly FlexAlignItems FlexStart = new("flex-start");
  public static readonly FlexAlignItems FlexEnd = new("flex-end");
  public static readonly FlexAlignItems Center = new("center");
  public static readonly FlexAlignItems Baseline = new("baseline");

  private readonly string _value;

  /// <summary>
  /// Private so the only instances are the static fields.
  /// </summary>
  private FlexAlignItems(string value) {
    _value = value;
  }

  public override string ToString() {
    return _value;
  }
}
