namespace Cyriren.Presentation.Elements;

/// <summary>
/// Determines the visual variant of the <see cref="AttachmentsLoader"/>.
/// </summary>
public enum AttachmentsLoaderVariant
{
    /// <summary>
    /// Dots
    /// </summary>
    Dots,

    /// <summary>
    /// Ring
    /// </summary>
    Ring,
}
