using System.Linq;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.ControllerBinders;

namespace Cyriren.Presentation.Controllers
{
	class CyrirenPageSplitterController : ElementController<CyrirenPageSplitter>
	{
		/// <summary>
		/// Binds only when the SmartScreenSplitter experimental feature is enabled.
		/// </summary>
		protected override bool CanBind => Application.Current.ExperimentalFeatures.Contains("SmartScreenSplitter");

		protected override void Bind()
		{
			var rootPage = Application.Current.RootPage;
			Track(()=>Element.On, UpdatePosition);
			Track(() => rootPage.Width, UpdatePosition);
			UpdatePosition();
		}
		
		void UpdatePosition()
		{
			// Tiny screens always hide the splitter; coming back from hidden turns it off and
			// places it as an off splitter. An on splitter is wide; an off one
			// is narrow on narrow screens.
			if (Application.Current.RootPage.Width == ScreenWidth.Tiny)
				Element.Position = CyrirenPageSplitterPosition.Hidden;
			else if (Element.Position == CyrirenPageSplitterPosition.Hidden)
			{
				Element.Position = Application.Current.RootPage.Width == ScreenWidth.Narrow
					? CyrirenPageSplitterPosition.NarrowRight
					: CyrirenPageSplitterPosition.WideRight;
				Element.On = false;
			}
			else if (Element.On)
				Element.Position = CyrirenPageSplitterPosition.WideRight;
			else
				Element.Position = Application.Current.RootPage.Width == ScreenWidth.Narrow
					? CyrirenPageSplitterPosition.NarrowRight
					: CyrirenPageSplitterPosition.WideRight;
		}
	}
}
