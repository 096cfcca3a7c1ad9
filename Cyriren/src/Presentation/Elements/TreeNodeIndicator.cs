/*
 * Indicator shown beside a tree row. It holds the row's style, its node icon and an expand button
 * created once with the indicator as its parent.
 */
namespace Cyriren.Presentation.Elements
{
	internal class TreeNodeIndicator : Container
	{
		TreeNodeIndicatorStyle _style;
		IconType _nodeIcon;

		public TreeNodeIndicator()
		{
			ExpandButton = new HoverButton
			{
				Parent = this
			};
		}

		public Command Expander { get; }

		public TreeNodeIndicatorStyle Style
		{
			get { return _style; }
			set { SetProperty(ref _style, value); }
		}

		public IconType NodeIcon
		{
			get { return _nodeIcon; }
			set { SetProperty(ref _nodeIcon, value); }
		}

		public HoverButton ExpandButton { get; }
	}
}
