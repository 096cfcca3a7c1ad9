namespace Cyriren.Presentation.Elements;

/// <summary>
/// Determines Checkbox color
/// </summary>
public enum CheckboxColor
{
    /// <summary>
    /// Default theme color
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
}
