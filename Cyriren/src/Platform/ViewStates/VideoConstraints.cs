/*
 * Optional video device constraints; as a record, two instances with equal members compare equal.
 */
namespace Cyriren.Platform.ViewStates;

internal record VideoConstraints
{
    public string DeviceId { get; init; }

    public int? Width { get; init; }

    public int? Height { get; init; }

    public int? FrameRate { get; init; }

    public CameraFacingMode? FacingMode { get; init; }
}
