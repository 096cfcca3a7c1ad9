/*
 * Renders a hover button as an action icon backed by a separate child icon component. The child's
 * id is the button's view id passed through the icon encoder. The outer state refers to the child
 * only by that id, and GetChildren exposes the child so that it builds its own state.
 */
using System.Collections.Generic;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

class ActionIconComponent : BaseElementComponent<HoverButton>
{
	readonly HoverButtonIconComponent _icon;

	class HoverButtonIconComponent : BaseComponent
	{
		readonly HoverButton _button;

		public HoverButtonIconComponent(HoverButton button) : base(IdEncoders.Icon.Encode(GetViewId(button)))
		{
			_button = button;
		}

		protected override IViewState BuildViewState()
		{
			// Prefers the Icon12 form when the conversion yields a value and falls back to the
			// Icon18 form otherwise; neither state sets a colour.
			var iconType = _button.Icon.ConvertToIcon12Type();
			if (iconType.HasValue)
				return new Icon12State
				{
					Id = Id, Icon = iconType.Value, Color = null,
				};
			return new Icon18State
			{
				Id = Id, Icon = _button.Icon.ConvertToIcon18Type(), Color = null,
			};
		}
	}

	public ActionIconComponent(HoverButton button) : base(button)
	{
		_icon = new HoverButtonIconComponent(button);
	}
	
	protected override IViewState BuildViewState()
	{
		return new ActionIconState
		{
			Id = Id,
			Icon = _icon.Id,
			Disabled = Element.IsVisibleAndDisabled()
		};
	}
	
	public override IEnumerable<BaseComponent> GetChildren()
	{
		yield return _icon;
	}
}
