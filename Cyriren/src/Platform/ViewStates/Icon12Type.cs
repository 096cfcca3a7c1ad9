/*
 * Icon kinds, serialized by System.Text.Json under their names instead of numeric values.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum Icon12Type
{
    ChevronDown,
    ChevronLeft,
    ChevronRight,
    ChevronUp,
    Cross,
    Edit,
    Minus,
    Plus,
    NotEqual,
    Tick
}
