using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;
using System.Collections.Generic;

namespace Cyriren.Platform.ComponentBuilders;

class BadgeListComponentBuilder : ComponentBuilder<BadgeList>
{
	protected override BaseComponent BuildComponent()
	{
		return new BadgeListComponent(Element);
	}

	/// <summary>
	/// Lays out the visible badges of a list in a wrapping row, as BadgesCollectionComponent does.
	/// </summary>
	internal class BadgeListComponent : BaseElementComponent<BadgeList>
	{
		public BadgeListComponent(BadgeList list) : base(list)
		{
		}

		protected override IViewState BuildViewState()
		{
			var listChildren = new List<ViewId>();
			for (int i = 0; i < Element.Items.Count; i++)
			{
				Badge item = Element.Items[i];
				if (item.IsVisible() && !item.Text.IsNullOrWhiteSpace())
					listChildren.Add(GetHierarchyViewId(item));
			}

			var box = new BoxState
			{
				Id = Id,
				Content = listChildren
			};
			box.ApplyStyle(_style);
			return box;
		}

		private static readonly Style _style = new FlexStyle
		{
			FlexDirection = FlexDirection.Row,
			FlexWrap = FlexWrap.Wrap,
			Gap = 10
		};
	}
}
