using System;
using System.Collections.Generic;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Dates the picker refuses: explicit ranges plus optional open-ended bounds.
/// </summary>
internal class DisabledDates: IEquatable<DisabledDates> {
  public List<DateRange> Ranges { get; set; }

  public DateTime? After { get; set; }

  public DateTime? Before { get; set; }

  /// <summary>
  /// Ranges is hashed by list reference while Equals compares its contents.
  /// </summary>
  public override int GetHashCode() {
    return HashCode.Combine(Ranges, Before, After);
  }

  public override bool Equals(object obj) {
    return obj is DisabledDates other && Equals(other);
  }

  public bool Equals(DisabledDates other) {
    if (other == null) {
      return false;
    }

    // Null After or Before values are equal only to null.
    return After.Equals(other.After) && Before.Equals(other.Before) && Ranges.ListEqual(other.Ranges);
  }
}
