using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// The converter attribute names GridItemsAlignment, not this type.
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<GridItemsAlignment>))]
internal class EmbeddedImagePlacement : CustomEnum<EmbeddedImagePlacement> {
  /// <summary>
  /// Private constructor keeps the placements to the fields below.
  /// </summary>
  private EmbeddedImagePlacement(string value, int id) {
    _value = value;
    _id = id;
  }

  public static readonly EmbeddedImagePlacement InsideLayoutTopEdge = new("inside-layout-top-edge", 0);
  public static readonly EmbeddedImagePlacement OutsidePaperTopEdge = new("outside-paper-top-edge", 1);
}
