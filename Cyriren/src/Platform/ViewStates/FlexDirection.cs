namespace Cyriren.Platform.ViewStates;

/// <summary>
/// https://www.w3.org/TR/css-flexbox-1/#flex-direction-property
/// </summary>
internal class FlexDirection {
  /// <summary>
  /// CSS flex-direction keywords; the reverse values flip the main axis.
  /// </summary>
  public static readonly FlexDirection Row = new("row");
  public static readonly FlexDirection RowReverse = new("row-reverse");
  public static readonly FlexDirection Column = new("column");
  public static readonly FlexDirection ColumnReverse = new("column-reverse");

  private readonly string _value;

  private FlexDirection(string value) {
    _value = value;
  }

  public override string ToString() {
    return _value;
  }
}
