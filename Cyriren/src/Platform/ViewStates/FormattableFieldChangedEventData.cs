namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Field change payload carrying the raw value and its formatted form.
/// </summary>
internal struct FormattableFieldChangedEventData {
  public string Value { get; set; }
  public string FormattedValue { get; set; }

  /// <summary>
  /// Returns only the raw value, which may be null.
  /// </summary>
  public override string ToString() => Value;
}
