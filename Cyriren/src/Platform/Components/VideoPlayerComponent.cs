using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
    internal class VideoPlayerComponent : BaseElementComponent<VideoPlayer>
    {
        public VideoPlayerComponent(VideoPlayer videoPlayer) : base(videoPlayer)
        {
        }

        protected override IViewState BuildViewState()
        {
            return new VideoPlayerState()
            {
                Id = Id,
                Src = Element.Source?.Source.ToHtmlImageSource(),
                Width = GetWidth()
            };
        }

        /// <summary>
        /// Default leaves the width to the client. Original uses the video's own width once its
        /// metadata has loaded; the page may still shrink it. FitPage and Extended fill the page,
        /// Extended also reaching past it through the builder's margins.
        /// </summary>
        private string GetWidth()
        {
            switch (Element.Width)
            {
                case VideoPlayerWidth.Original:
                    return Element.VideoWidth > 0 ? $"{Element.VideoWidth}px" : null;
                case VideoPlayerWidth.FitPage:
                case VideoPlayerWidth.Extended:
                    return "100%";
                default:
                    return null;
            }
        }
    }
}
