namespace Cyriren.Presentation.Elements;

/// <summary>
/// Defines the semantic variant used to color and classify an attention message card.
/// </summary>
public enum AttentionMessageKind
{
    /// <summary>
    /// No member has an explicit value, so the order fixes the integers.
    /// </summary>
    Error,
    Warning,
    Success,
    Neutral
}
