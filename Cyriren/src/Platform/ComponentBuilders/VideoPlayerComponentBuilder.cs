/*
 * Builds the platform component for a video player. Normally this is a box holding a caption
 * decorator and then the player; an extended-width player instead gets a styled box holding only
 * the player.
 */
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.ComponentBuilders;

internal class VideoPlayerComponentBuilder : ComponentBuilder<VideoPlayer>
{
    protected override BaseComponent BuildComponent()
    {
        var viewId = Element.BindedView!.Id;
        var boxDecorator = new BoxDecorator(viewId);

        if (Element.Width == VideoPlayerWidth.Extended)
        {
            boxDecorator.WithStyle(_extendedWidthStyle);
            boxDecorator.AddContent(new VideoPlayerComponent(Element));
            return boxDecorator;
        }

        boxDecorator.AddContent(
            new CaptionDecorator(viewId, Element)
        );

        boxDecorator.AddContent(
            new VideoPlayerComponent(Element)
        );

        return boxDecorator;
    }

    /// <summary>
    /// The negative 40px side margins push the box 40px past each edge of its container. Every
    /// build shares this one static instance.
    /// </summary>
    private static readonly Style _extendedWidthStyle = new(new Style
    {
        { "margin-left", "-40px" },
        { "margin-right", "-40px" }
    });
}
