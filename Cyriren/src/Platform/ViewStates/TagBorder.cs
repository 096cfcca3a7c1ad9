/*
 * Tag border styles, serialized to JSON by member name.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum TagBorder
{
    None,
    Solid,
    Dashed
}
