namespace Cyriren.Presentation.Elements;

/// <summary>
/// Determines which region of the active root-page layout owns a navigation payload.
/// </summary>
public enum RootPageNavigationKind
{
    /// <summary>
    /// Has the same members as NavigationLogoTarget, without Auto.
    /// </summary>
    Side,
    Top
}
