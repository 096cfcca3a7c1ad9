/*
 * Holds the viewport width and exposes the video, audio, upload and close-confirmation services,
 * each fetched through Service<T>.GetInstance() on every property read rather than stored here.
 */
using System.Web;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Данные окружения приложения.
/// </summary>
public sealed class ApplicationEnvironment
{
    private const int NarrowViewportMaxWidth = 600;

    /// <summary>
    /// Ширина области просмотра в пикселях.
    /// </summary>
    public int? ViewportWidth { get; internal set; }

    /// <summary>
    /// Null, zero or negative widths count as not narrow; a width of 600 is narrow, 601 is not.
    /// </summary>
    public bool IsNarrowViewport =>
        this.ViewportWidth is > 0 and <= NarrowViewportMaxWidth;

    public IVideoEnvironment Video => Service<IVideoEnvironment>.GetInstance();
    public IAudioEnvironment Audio => Service<IAudioEnvironment>.GetInstance();
    public IUploadManager UploadManager => Service<IUploadManager>.GetInstance();
    public IAppCloseConfirmationManager CloseConfirmation => Service<IAppCloseConfirmationManager>.GetInstance();
}
