/*
 * Builds a ContentPageHeaderComponent for a page header panel, but declines to start under some
 * parents.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class PageHeaderPanelComponentBuilder : ComponentBuilder<PageHeaderPanel>
{
	protected override bool CanStart
	{
		get
		{
			if (this.Element.Parent is ActionForm)
				return false;

			if (this.Element.Parent is LogonPage)
				return false;

			// A content page for which FindParent locates a TabSelectorPage gets no header of its
			// own.
			if (this.Element.Parent is ContentPage && this.Element.FindParent<TabSelectorPage>() != null)
				return false;

			return true;
		}
	}

	protected override BaseComponent BuildComponent()
	{
		return new ContentPageHeaderComponent(Element);
	}
}
