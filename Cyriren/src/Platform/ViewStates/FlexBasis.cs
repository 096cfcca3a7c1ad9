namespace Cyriren.Platform.ViewStates;

/// <summary>
/// https://www.w3.org/TR/css-flexbox-1/#flex-basis-property
/// </summary>
internal class FlexBasis {
  /// <summary>
  /// Keywords for flex-basis; ToString returns the CSS text.
  /// </summary>
  public static readonly FlexBasis Auto = new("auto");
  public static readonly FlexBasis MainSize = new("main-size");
  public static readonly FlexBasis Content = new("content");

  private readonly string _value;

  private FlexBasis(string value) {
    _value = value;
  }

  public override string ToString() {
    return _value;
  }
}
