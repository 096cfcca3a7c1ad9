using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class ImageViewComponent : BaseElementComponent<Image>
{
    public ImageViewComponent(Image image)
        : base(image)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new ImageViewState
        {
            Id = Id,
            Src = Element.ImageSource?.ToHtmlImageSource(),
            Width = "100%"
        };
    }
}
