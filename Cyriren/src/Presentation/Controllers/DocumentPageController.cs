/*
 * Shows a document page's image in two stages: first a low-resolution preview, then a full render
 * once the image scale reaches FINE_SCALE. When the page becomes displayed, the preview is loaded
 * and then the full render. When the page is undisplayed, or zoomed below the threshold, the
 * cached preview goes back on screen. The _preview field caches the preview bytes, _fine marks
 * that the full render is showing, and _fineScheduled blocks a second full render while one is
 * pending. A content change clears the cache and reloads the image.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Services;
using System;
using System.IO;

namespace Cyriren.Presentation.Controllers
{
    class DocumentPageController : Controller<DocumentPageElement>
    {
        /// <summary>
        /// Scale threshold: at 0.5 or above the full render is loaded, and below it the cached
        /// preview is shown.
        /// </summary>
        static double FINE_SCALE = 0.5f;

        private byte[] _preview;
        private bool _fine;
        private bool _fineScheduled;
        private bool _displayed;

        protected override void Start()
        {
            Track(() => Element.Displayed, UpdateImage);
            if (Element.Displayed)
                UpdateImage();

            Element.Page.ContentChanged += OnPageChanged;

            Track(() => Element.Page.Number, () => Element.PageNumber.Value = Element.Page.Number);
            Track(() => Element.Image.Scale, UpdateImageOnScale);
        }

        protected override void Finish()
        {
            Element.Page.ContentChanged -= OnPageChanged;
            base.Finish();
        }

        private void UpdateImage()
        {
            // Only transitions of Displayed do anything. Because _displayed starts false, a page
            // that is already displayed at Start shows its image on the first call.
            var prev = _displayed;
            _displayed = Element.Displayed;
            if (_displayed == prev) return;


            if (prev is false && _displayed is true)
                ShowImage();

            if (prev is true && _displayed is false)
                HideImage();
        }

        private void UpdateImageOnScale()
        {
            // Zooming an undisplayed page does nothing; the correct image is picked when it
            // becomes displayed.
            if (!Element.Displayed) return;

            if (Element.Image.Scale < FINE_SCALE && _fine)
            {
                HideImage();
                return;
            }

            if (Element.Image.Scale >= FINE_SCALE && !_fine)
            {
                LoadFinePicture();
                return;
            }
        }

        private async void ShowImage()
        {
            // The preview is rendered once per content. Later calls reuse the cached bytes and go
            // straight to the full render.
            if (_preview == null)
            {
                Element.ActivityIndicator.StartLoad();
                Element.Image.Hide("loading");
                try
                {
                    byte[] picture;
                    try
                    {
                        picture = await Element.Page.RenderPreview();
                        _preview = picture;
                        if (Element != null)
                        {
                            // The stream factory captures the byte array, so each read of the
                            // source gets a fresh MemoryStream.
                            Element.Image.ImageSource = ImageSource.FromStream(() => new MemoryStream(picture));
                        }
                    }
                    catch
                    {
                        // A failed preview ends here without trying the full render. The finally
                        // block still stops the indicator and shows the image.
                        return;
                    }
                }
                finally
                {
                    if (Element != null)
                    {
                        Element.ActivityIndicator.StopLoad();
                        Element.Image.ShowAndEnable("loading");
                    }
                }
            }

            LoadFinePicture();
        }

        private async void LoadFinePicture()
        {
            if (Element == null) return;
            if (Element.Image.Scale < FINE_SCALE) return;
            if (_fine) return;
            // Bails out when the scale is too small, when the full render is already shown, or
            // when one is already in progress.
            if (_fineScheduled) return;

            _fineScheduled = true;
            try
            {
                byte[] picture;
                try
                {
                    picture = await Element.Page.Render();
                }
                catch (ObjectDisposedException)
                {
                    // A disposed page abandons the render. The finally block still clears
                    // _fineScheduled, so a later call can try again.
                    return;
                }

                // The element may be gone after the await, so it is checked again before it is
                // used.
                if (Element == null) return;

                Element.Image.ImageSource = ImageSource.FromStream(() => new MemoryStream(picture));
                _fine = true;
            }
            finally
            {
                _fineScheduled = false;
            }
        }

        private void HideImage()
        {
            // Without a cached preview there is nothing to fall back to, and the current image
            // stays.
            if (_preview == null)
                return;
            Element.Image.ImageSource = ImageSource.FromStream(() => new MemoryStream(_preview));
            _fine = false;
        }

        private void OnPageChanged()
        {
            // Clearing both fields makes ShowImage render a fresh preview before it requests the
            // full render.
            _preview = null;
            _fine = false;
            ShowImage();
        }
    }
}
