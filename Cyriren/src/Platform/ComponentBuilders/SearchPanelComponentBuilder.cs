using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// The list page's search panel shows as a box holding its search text box, its filter button and
/// its filter panel; each has its own component, so a Change event reaches the text box's text.
/// </summary>
class SearchPanelComponentBuilder : ComponentBuilder<SearchPanel>
{
	protected override BaseComponent BuildComponent() => new SearchPanelComponent(Element);

	class SearchPanelComponent(SearchPanel panel) : BaseElementComponent<SearchPanel>(panel)
	{
		protected override IViewState BuildViewState() => new BoxState
		{
			Id = Id,
			Content = [GetHierarchyViewId(Element.PatternInput), GetHierarchyViewId(Element.FilterButton), GetHierarchyViewId(Element.FilterPanel)]
		};
	}
}
