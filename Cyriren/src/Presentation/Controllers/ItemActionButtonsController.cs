using System.Collections.Generic;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers
{
	/// <summary>
	/// Creates the ActionButtons list out of HoverButtons and SystemButtons lists.
	/// </summary>
	class ItemActionButtonsController : Controller<Item>
	{
		protected override void Start()
		{
			Track(Element.HoverButtons, FillActionButtons);
			Track(Element.SystemButtons, FillActionButtons);

			FillActionButtons();
		}

		void FillActionButtons()
		{
			// Hover buttons come first, then system buttons; the whole list is rebuilt when either
			// source changes.
			var list = new List<HoverButton>();
			list.AddRange(Element.HoverButtons);
			list.AddRange(Element.SystemButtons);

			Element.ActionButtons.ReplaceBy(list);
		}
	}
}
