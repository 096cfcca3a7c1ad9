namespace Cyriren.Presentation.Controllers;
class TreeNodeIconController : Controller<TreeNodeIndicator>
{
	/// <summary>
	/// Icon and style are both tracked because the leaf icon depends on NodeIcon while the others
	/// depend only on Style.
	/// </summary>
	protected override void Start()
	{
		InvokeAndTrack(() => Element.NodeIcon, UpdateIcon);
		Track(() => Element.Style, UpdateIcon);
	}

	void UpdateIcon()
	{
		var icon = Element.Style switch
		{
			TreeNodeIndicatorStyle.Collapsed => Elements.IconType.ChevronInsideCircleRight,
			TreeNodeIndicatorStyle.Expanded => Elements.IconType.ChevronInsideCircleDown,
			TreeNodeIndicatorStyle.Leaf => Element.NodeIcon,
			_ => Elements.IconType.DotInsideCircle
		};

		Element.ExpandButton.Icon = icon;
		// The button is disabled only for a leaf; every other style leaves it clickable.
		Element.ExpandButton.Enabled = Element.Style != TreeNodeIndicatorStyle.Leaf;
	}
}
