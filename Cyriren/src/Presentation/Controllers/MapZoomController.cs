/*
 * Sets the map's zoom level to 14 on bind and changes it by one per click of the zoom in and zoom
 * out buttons, detaching both handlers on Unbind.
 */
namespace Cyriren.Presentation.Controllers
{
    using System;
    using Cyriren.Presentation.Elements.Maps;

    class MapZoomController : ElementController<Map>
    {
        protected override void Bind()
        {
            Element.ZoomLevel = 14;

            Element.ZoomInButton.Click += OnZoomInClick;
            Element.ZoomOutButton.Click += OnZoomOutClick;
        }

        protected override void Unbind()
        {
            Element.ZoomInButton.Click -= OnZoomInClick;
            Element.ZoomOutButton.Click -= OnZoomOutClick;
            base.Unbind();
        }

        void OnZoomInClick(object sender, EventArgs e)
        {
            Element.ZoomLevel += 1;
        }

        void OnZoomOutClick(object sender, EventArgs e)
        {
            Element.ZoomLevel -= 1;
        }
    }
}
