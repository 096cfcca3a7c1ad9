using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Grid content alignment serialized as its CSS keyword.
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<GridContentAlignment>))]
internal class GridContentAlignment : CustomEnum<GridContentAlignment> {
  /// <summary>
  /// Private constructor; the ids run 0 to 6 in declaration order.
  /// </summary>
  private GridContentAlignment(string value, int id) {
    _value = value;
    _id = id;
  }

  /// <summary>
  /// Ids must stay unique within this type.
  /// </summary>
  public static readonly GridContentAlignment Start = new("start", 0);
  public static readonly GridContentAlignment End = new("end", 1);
  public static readonly GridContentAlignment Center = new("center", 2);
  public static readonly GridContentAlignment Stretch = new("stretch", 3);
  public static readonly GridContentAlignment SpaceBetween = new("space-between", 4);
  public static readonly GridContentAlignment SpaceAround = new("space-around", 5);
  public static readonly GridContentAlignment SpaceEvenly = new("space-evenly", 6);
}
