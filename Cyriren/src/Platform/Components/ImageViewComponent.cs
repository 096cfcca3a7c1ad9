using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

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
            // Without an image source, the data LoadImageDelegate loaded; ContentType has Unknown first,
            // so it is one past ImageType.
            Src = Element.ImageSource?.ToHtmlImageSource()
                ?? (Element.Base64 == null ? null : new ContentSource(new ContentData((ContentType)(Element.ImageType + 1), Element.Base64)).ToHtmlImageSource()),
            Width = "100%"
        };
    }
}
