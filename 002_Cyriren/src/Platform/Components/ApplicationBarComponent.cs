using System.Collections.Generic;
using System.Linq;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Top bar with the left and right items of the application bar; hidden items and items without
/// a bound view are left out.
/// </summary>
class ApplicationBarComponent : BaseElementComponent<ApplicationBar>
{
	public ApplicationBarComponent(ApplicationBar bar) : base(bar) { }

	protected override IViewState BuildViewState()
	{
		return new TopBarState
		{
			Id = Id,
			LeftContent = GetContent(Element.LeftItems),
			RightContent = GetContent(Element.RightItems)
		};
	}

	static List<ViewId> GetContent(IEnumerable<Element> items)
	{
		return items
			.Where(x => x != null && x.BindedView != null && x.IsVisible())
			.Select(x => GetHierarchyViewId(x))
			.ToList();
	}
}
