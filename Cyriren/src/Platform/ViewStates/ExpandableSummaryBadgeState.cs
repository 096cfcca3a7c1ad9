using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes the badge of expandable summary.
/// </summary>
internal sealed record ExpandableSummaryBadgeState
{
    /// <summary>
    /// Gets badge text.
    /// </summary>
    [JsonPropertyName("text")] 
    public string Text { get; init; } = string.Empty;

    /// <summary>
    /// Gets appearance variant.
    /// </summary>
    [JsonPropertyName("variant")]
    public BadgeVariant Variant { get; init; } = BadgeVariant.Soft;
    
    /// <summary>
    /// Gets color appearance.
    /// </summary>
    [JsonPropertyName("colorVariant")]
    public ComponentColorVariant? ColorVariant { get; init; }

    /// <summary>
    /// Gets names of classes for the badge.
    /// </summary>
    [JsonPropertyName("className")] 
    public string? ClassName { get; init; }
}
