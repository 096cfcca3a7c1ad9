using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// The search panel's filter panel shows as a box holding its filter page, a form page with its
/// own component.
/// </summary>
class FilterPanelComponentBuilder : ComponentBuilder<FilterPanel>
{
	protected override BaseComponent BuildComponent() => new FilterPanelComponent(Element);

	class FilterPanelComponent(FilterPanel panel) : BaseElementComponent<FilterPanel>(panel)
	{
		protected override IViewState BuildViewState() => new BoxState
		{
			Id = Id,
			Content = Element.Page == null ? [] : [GetHierarchyViewId(Element.Page)]
		};
	}
}
