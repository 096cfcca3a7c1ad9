using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes value changed event data of the HtmlForm input.
/// </summary>
internal record HtmlFormInputValueChangedEventData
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
