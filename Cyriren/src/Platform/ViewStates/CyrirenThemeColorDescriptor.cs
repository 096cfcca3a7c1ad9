/*
 * Describes one theme color for JSON: a required Kind string plus optional hue, seed, light, dark
 * or full definition values.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

internal sealed record CyrirenThemeColorDescriptor
{
    public required string Kind { get; init; }

    /// <summary>
    /// WhenWritingNull drops each unset optional property when serializing, so the JSON carries
    /// only the values this color sets.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public double? Hue { get; init; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Seed { get; init; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Light { get; init; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Dark { get; init; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDefinitionDescriptor? Definition { get; init; }
}
