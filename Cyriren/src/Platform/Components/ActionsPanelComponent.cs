using System.Collections.Generic;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

/// <summary>
/// Lays out the visible buttons, then the overflow button when it is visible, then the error
/// message of a failed action while it is set, in a wrapping row with a gap of 10.
/// </summary>
class ActionsPanelComponent : BaseElementComponent<ActionsPanel>
{
	readonly ValidationMessageComponent _error;

	public ActionsPanelComponent(ActionsPanel panel) : base(panel)
	{
		_error = new ValidationMessageComponent(panel);
	}

	protected override IViewState BuildViewState()
	{
		var content = new List<ViewId>();
		for (int i = 0; i < Element.VisibleButtons.Count; i++)
			content.Add(GetHierarchyViewId(Element.VisibleButtons[i]));
		if (Element.OtherButton.IsVisible())
			content.Add(GetHierarchyViewId(Element.OtherButton));
		if (!_error.Hidden)
			content.Add(_error.Id);
		var box = new BoxState
		{
			Id = Id,
			Content = content
		};
		box.ApplyStyle(new FlexStyle
		{
			FlexDirection = FlexDirection.Row,
			FlexWrap = FlexWrap.Wrap,
			Gap = 10
		});
		box.ApplyStyle("&+&", "{ margin-up:20px }");
		return box;
	}

	public override bool Hidden => base.Hidden;

	public override IEnumerable<BaseComponent> GetChildren() => [_error];
}
