using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Colour of a field, a message, a note sticker or a calendar range; Default is the unset
/// value. Written to JSON by name.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum ColorVariant
{
    Default,
    Success,
    Warning,
    Danger
}
