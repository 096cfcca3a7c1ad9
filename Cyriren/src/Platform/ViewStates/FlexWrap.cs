namespace Cyriren.Platform.ViewStates;

/// <summary>
/// https://www.w3.org/TR/css-flexbox-1/#flex-wrap-property
/// </summary>
internal class FlexWrap {
  /// <summary>
  /// CSS flex-wrap keywords; note "nowrap" has no hyphen.
  /// </summary>
  public static readonly FlexWrap NoWrap = new("nowrap");
  public static readonly FlexWrap Wrap = new("wrap");
  public static readonly FlexWrap WrapReverse = new("wrap-reverse");

  private readonly string _value;

  private FlexWrap(string value) {
    _value = value;
  }

  public override string ToString() {
    return _value;
  }
}
