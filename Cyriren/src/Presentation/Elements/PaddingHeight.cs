namespace Cyriren.Presentation.Elements;

/// <summary>
/// Determines the vertical inset height for list-like controls
/// </summary>
public enum PaddingHeight
{
    /// <summary>
    /// Larger vertical breathing room
    /// </summary>
    Large,

    /// <summary>
    /// Default vertical breathing room
    /// </summary>
    Standard,

    /// <summary>
    /// Tighter vertical padding
    /// </summary>
    Compact
}
