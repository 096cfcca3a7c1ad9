namespace Cyriren.Presentation.Elements;

/// <summary>
/// Determines Icon color
/// </summary>
public enum IconColor
{
    /// <summary>
    /// Usually the theme primary color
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
