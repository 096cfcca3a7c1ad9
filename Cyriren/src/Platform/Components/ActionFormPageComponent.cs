/*
 * Shows an action form as a scrollable box. The constructor nests a box decorator inside a scroll
 * decorator and fills the box from GetLayoutElements. BuildViewState turns the collected content
 * ids into a box state.
 */
using System.Collections.Generic;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

class ActionFormPageComponent : BaseContentComponent
{
	readonly ActionForm _page;

	public ActionFormPageComponent(ActionForm formPage) : base(GetViewId(formPage))
	{
		_page = formPage;
		var scroll = new ScrollDecorator(Id);
		var contentBox = new BoxDecorator(Id);
		contentBox.AddContent(GetLayoutElements);
		scroll.AddContent(contentBox);
		AddContent(scroll);
	}

	protected override IViewState BuildViewState(List<ViewId> content)
	{
		var box = new BoxState
		{
			Id = Id,
			Content = content
		};
		box.ApplyStyle("&+&", "{ margin-up:20px }");
		return box;
	}

	IEnumerable<Element> GetLayoutElements()
	{
		foreach (var element in _page.Content)
			yield return element;
		// The footer action panel is always yielded after every content element, so it ends the
		// layout.
		yield return _page.FooterActionPanel;
	}
}
