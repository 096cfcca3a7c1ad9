/*
 * Recenters the parent map on a push pin's location when the pin is clicked; pins whose parent is
 * not a Map are ignored.
 */
using System;
using Cyriren;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Maps;

namespace Cyriren.Presentation.Controllers
{
	internal class PushPinController : ElementController<PushPin>
	{
		protected override void Bind()
		{
			Element.Click += OnElementClick;
		}

		void OnElementClick(object sender, EventArgs e)
		{
			if (Element.Parent is not Map mapView)
				return;
			mapView.Center = Element.Location;
		}

		protected override void Unbind()
		{
			Element.Click -= OnElementClick;
			base.Unbind();
		}
	}
}
