using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// The document processor's containers (page, toolbar, splitter, panel, page tile, merge button)
/// have no view state of their own, so each shows as a box of its visible children in order.
/// </summary>
class DocumentProcessorComponentBuilder<T> : ComponentBuilder<T> where T : Element
{
	protected override BaseComponent BuildComponent()
	{
		var component = new DocumentProcessorComponent(Element);
		if (Element is DocumentPanel panel)
		{
			// A panel's pages scroll; the client reports reaching their bottom with the scroll's id.
			var pages = new ScrollDecorator(component.Id);
			pages.AddContent(panel.PagesCollectionView);
			component.AddContent(pages);
			component.AddContent(() => Element.Children.Where(x => x != panel.PagesCollectionView));
		}
		else
			component.AddContent(() => Element.Children);
		return component;
	}

	class DocumentProcessorComponent(Element element) : BaseContentComponent(GetViewId(element)), IHidableComponent
	{
		public bool Hidden => IsHiddenElement(element);

		protected override IViewState BuildViewState(List<ViewId> content) => new BoxState
		{
			Id = Id,
			Content = content
		};
	}
}
