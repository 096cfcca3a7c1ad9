/*
 * Hides the panel while its content has no layout and shows it once a layout is set, tracking the
 * Layout property.
 */
using Cyriren;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.ControllerBinders;

namespace Cyriren.Presentation.Controllers
{
	internal class PanelController: ElementController<Panel>
	{
		protected override void Bind()
		{
			Track(() => Element.Content.Layout, UpdateVisibility);
			UpdateVisibility();
		}

		void UpdateVisibility() => Element.HideIfTrueOrShow(Element.Content.Layout == null, "layout");
	}
}
