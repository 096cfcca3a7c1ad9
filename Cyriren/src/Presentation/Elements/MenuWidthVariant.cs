namespace Cyriren.Presentation.Elements;

/// <summary>
/// Determines how a menu adjusts its width
/// </summary>
public enum MenuWidthVariant
{
    /// <summary>
    /// Default. The menu width fits the edit control.
    /// </summary>
    FitControl,

    /// <summary>
    /// The menu width is the minimum needed to display its content.
    /// </summary>
    MinContent
}
