using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Written to JSON by name, as are the other view-state enums here.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum TagVariant
{
    Solid
}
