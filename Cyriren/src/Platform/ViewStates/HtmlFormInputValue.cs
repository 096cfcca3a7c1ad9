using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes form input value.
/// </summary>
internal record HtmlFormInputValue
{
    /// <summary>
    /// Gets element identifier.
    /// </summary>
    [JsonPropertyName("id")]
    [JsonRequired]
    public required string Id { get; init; }

    /// <summary>
    /// Gets element value.
    /// </summary>
    [JsonPropertyName("value")]
    public string? Value { get; init; }
}
