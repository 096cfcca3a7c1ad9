using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// String-valued enum written to JSON through its text value.
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<ButtonAttentionPlacement>))]
internal class ButtonAttentionPlacement : CustomEnum<ButtonAttentionPlacement>
{
    /// <summary>
    /// The private constructor limits values to the fields below; the id alone decides equality.
    /// </summary>
    private ButtonAttentionPlacement(string value, int id)
    {
        _value = value;
        _id = id;
    }

    public static readonly ButtonAttentionPlacement TopLeft = new("top-left", 0);
    public static readonly ButtonAttentionPlacement TopRight = new("top-right", 1);
    public static readonly ButtonAttentionPlacement BottomLeft = new("bottom-left", 2);
    public static readonly ButtonAttentionPlacement BottomRight = new("bottom-right", 3);
}
