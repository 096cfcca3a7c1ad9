using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Serialized as the HTML target keyword.
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<LinkTarget>))]
internal class LinkTarget : CustomEnum<LinkTarget> {
  private LinkTarget(string value, int id) {
    _value = value;
    _id = id;
  }

  /// <summary>
  /// Ids 0 to 3 follow declaration order.
  /// </summary>
  public static readonly LinkTarget Blank = new("_blank", 0);
  public static readonly LinkTarget Self = new("_self", 1);
  public static readonly LinkTarget Parent = new("_parent", 2);
  public static readonly LinkTarget Top = new("_top", 3);
}
