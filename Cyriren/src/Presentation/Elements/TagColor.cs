namespace Cyriren.Presentation.Elements;

/// <summary>
/// Determines what color to use for a Tag
/// </summary>
public enum TagColor
{
    /// <summary>
    /// Default color. Usually the primary color
    /// </summary>
    Default,

    /// <summary>
    /// Primary color
    /// </summary>
    Primary,

    /// <summary>
    /// Secondary color
    /// </summary>
    Secondary,

    /// <summary>
    /// Success color
    /// </summary>
    Success,

    /// <summary>
    /// Warning color
    /// </summary>
    Warning,

    /// <summary>
    /// Danger color
    /// </summary>
    Danger,
}
