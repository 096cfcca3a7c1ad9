namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Camera preview that takes photos and uploads them to UploadUrl.
/// </summary>
internal class PhotoCameraState : BaseViewState<PhotoCameraState>
{
    /// <summary>
    /// The preview and upload events; the array is shared by every state left on the default.
    /// </summary>
    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.PhotoPreviewStarted,
        ViewStateEventType.PhotoPreviewPaused,
        ViewStateEventType.PhotoPreviewResumed,
        ViewStateEventType.PhotoPreviewStopped,
        ViewStateEventType.PhotoUploaded
    ];

    public override ViewStateComponent Component => ViewStateComponent.PhotoCamera;

    public string? UploadUrl { get; init; }

    public ViewStateEventType[] ExpectedEventTypes { get; init; } = _defaultExpectedEventTypes;

    /// <summary>
    /// ExpectedEventTypes is not compared, as in the other media states.
    /// </summary>
    protected override bool Equals(PhotoCameraState other) =>
        string.Equals(UploadUrl, other.UploadUrl, StringComparison.Ordinal) &&
        base.Equals(other);
}
