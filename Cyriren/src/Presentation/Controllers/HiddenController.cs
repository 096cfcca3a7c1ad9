/*
 * Binds only to elements implementing IHidden and mirrors their Hidden value: hides the element
 * under the "hidden" context, or shows and enables it.
 */
namespace Cyriren.Presentation.Controllers
{
	using System.Linq.Expressions;
	using Presentation.Elements;
	using Presentation.Elements.Internal;

	internal sealed class HiddenController : ElementController<Element>
	{
		protected override bool CanBind => Element is IHidden;

		protected override void Bind()
		{
			var element = Element as IHidden;

			Track(() => element.Hidden, UpdateState);

			UpdateState();
		}

		private void UpdateState()
		{
			if ((Element as IHidden).Hidden)
			{
				Element.Hide("hidden");
			}
			else
			{
				Element.ShowAndEnable("hidden");
			}
		}
	}
}
