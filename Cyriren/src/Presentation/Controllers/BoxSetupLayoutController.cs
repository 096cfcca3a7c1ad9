/*
 * Gives the box's current Layout the box's SetupLayout as its SetupLayoutDelegate, and does so
 * again whenever Layout changes; a null layout is skipped.
 */
namespace Cyriren.Presentation.Controllers
{
	using Presentation.Elements;

	internal class BoxSetupLayoutController : ElementController<Box>
	{
		protected override void Bind()
		{
			Track(() => Element.Layout, UpdateSetupLayout);

			UpdateSetupLayout();
		}

		void UpdateSetupLayout()
		{
			if (Element.Layout == null)
			{
				return;
			}

			Element.Layout.SetupLayoutDelegate = Element.SetupLayout;
		}
	}
}
