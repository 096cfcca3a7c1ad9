/*
 * Builds a top bar item state from an application bar button, mapping its panel icon to a
 * navigation icon by name.
 */
using System;
using System.Collections.Generic;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

class ApplicationBarButtonComponent : BaseElementComponent<BaseApplicationBarButton>
{
	/// <summary>
	/// Caches one conversion per panel icon value and is shared by all instances.
	/// </summary>
	static readonly Dictionary<PanelIconType, NavigationIconType> _map = new();
	
	public ApplicationBarButtonComponent(BaseApplicationBarButton barButton) : base(barButton) { }

	protected override IViewState BuildViewState()
	{
		return new TopBarItemState
		{
			Id = Id,
			Icon = GetIcon(),
			Text = Element.Text,
			Selected = Element.Selected,
		};
	}

	NavigationIconType GetIcon()
	{
		return Element.Icon == PanelIconType.None ? NavigationIconType.Circle : ConvertIconType(Element.Icon);
	}

	static NavigationIconType ConvertIconType(PanelIconType iconType)
	{
		// Names are matched case-insensitively, so any panel icon without a same-named navigation
		// icon becomes Circle, as None does in GetIcon.
		return _map.GetOrAdd(iconType, x => Enum.TryParse<NavigationIconType>(x.ToString(), true, out var image) ? image : NavigationIconType.Circle);
	}
}
