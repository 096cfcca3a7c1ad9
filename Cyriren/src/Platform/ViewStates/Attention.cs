/*
 * Defines severity levels, written to and read from JSON as names rather than numbers.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum Attention
{
    Normal,
    Success,
    Warning,
    Danger
}
