using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Turns a photo camera into its view state; the upload address is null until the camera has a
/// storage.
/// </summary>
internal class PhotoCameraComponent : BaseElementComponent<PhotoCamera>
{
    public PhotoCameraComponent(PhotoCamera photoCamera) : base(photoCamera)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new PhotoCameraState
        {
            Id = Id,
            UploadUrl = Element.UploadAddress?.UploadUrl
        };
    }
}
