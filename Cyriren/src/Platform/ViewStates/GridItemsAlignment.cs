using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Grid item alignment serialized as its CSS keyword, with ids 0 to 3.
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<GridItemsAlignment>))]
internal class GridItemsAlignment : CustomEnum<GridItemsAlignment> {
  /// <summary>
  /// Private so the only instances are the static fields.
  /// </summary>
  private GridItemsAlignment(string value, int id) {
    _value = value;
    _id = id;
  }

  public static readonly GridItemsAlignment Start = new("start", 0);
  public static readonly GridItemsAlignment End = new("end", 1);
  public static readonly GridItemsAlignment Center = new("center", 2);
  public static readonly GridItemsAlignment Stretch = new("stretch", 3);
}
