/*
 * Loads an element's image on a background task and hands the Base64 text and image type back on
 * the main thread. Start gives InvokeAndTrack a selector of LoadImageDelegate and StartLoadImage.
 * Each load replaces the shared cancellation source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal class ImageController : Controller<Image>
    {
        CancellationTokenSource _currentCancellation;

        protected override void Start()
        {
            InvokeAndTrack(() => Element.LoadImageDelegate, StartLoadImage);

        }

        void StartLoadImage()
        {
            // Cancelling first means an older load still running drops its result, even when the
            // delegate is now null.
            _currentCancellation?.Cancel();

            if (Element.LoadImageDelegate == null)
                return;

            Element.Base64 = null;
            _currentCancellation = new CancellationTokenSource();
            var token = _currentCancellation.Token;
            Task.Run(new Func<Task>(async () =>
            {
                var data = await Element.LoadImageDelegate();
                if (data == null || data.Stream == null)
                    return;

                var buffer = new byte[data.Stream.Length];
                await data.Stream.ReadAsync(buffer, 0, (int)data.Stream.Length, token);
                var base64string = System.Convert.ToBase64String(buffer);
                data.Stream.Dispose();
                var imageType = data.ImageType;
                Dispatcher.RunOnMainThread(() =>
                {
                    // Checked on the main thread so a load overtaken by a newer one never
                    // overwrites its result.
                    if (token.IsCancellationRequested)
                        return;

                    Element.ImageType = imageType;
                    Element.Base64 = base64string;
                });

            }));
        }
    }
}
