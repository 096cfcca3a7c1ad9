using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Serialized through its string value, such as "3-dots", rather than the numeric id.
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<DotsProgressVariant>))]
internal class DotsProgressVariant : CustomEnum<DotsProgressVariant> {
  /// <summary>
  /// Private constructor keeps the set of variants to the static fields below.
  /// </summary>
  private DotsProgressVariant(string value, int id) {
    _value = value;
    _id = id;
  }

  public static readonly DotsProgressVariant TwoDots = new("2-dots", 0);
  public static readonly DotsProgressVariant ThreeDots = new("3-dots", 1);
  public static readonly DotsProgressVariant ThreeDotsSlide = new("3-dots-slide", 2);
}
