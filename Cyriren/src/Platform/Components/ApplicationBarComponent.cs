using System.Collections.Generic;
using System.Linq;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Top bar with the application's logo, when it is shown there, and the left and right items of
/// the application bar; hidden items and items without a bound view are left out.
/// </summary>
class ApplicationBarComponent : BaseElementComponent<ApplicationBar>
{
	private readonly ApplicationLogoComponent _logo;

	public ApplicationBarComponent(ApplicationBar bar) : base(bar)
	{
		_logo = new ApplicationLogoComponent(Id, false);
	}

	protected override IViewState BuildViewState()
	{
		return new TopBarState
		{
			Id = Id,
			LeftContent = [.. _logo.Hidden ? [] : new[] { _logo.Id }, .. GetContent(Element.LeftItems)],
			RightContent = GetContent(Element.RightItems)
		};
	}

	public override IEnumerable<BaseComponent> GetChildren() => [_logo];

	static List<ViewId> GetContent(IEnumerable<Element> items)
	{
		return items
			.Where(x => x != null && x.BindedView != null && x.IsVisible())
			.Select(x => GetHierarchyViewId(x))
			.ToList();
	}
}
