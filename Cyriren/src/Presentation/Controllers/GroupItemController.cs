using System;
using System.Linq;

namespace Cyriren.Presentation.Controllers
{
	/// <summary>
	/// Toggles the expander for the group item.
	/// </summary>
	class GroupItemController : Controller<Cyriren.Presentation.Elements.GroupItem>
	{
		protected override void Start()
		{
			// Expander visibility.
			Track(() => Element.Model.AlwaysExpanded, UpdateExpanderVisibility);
			UpdateExpanderVisibility();

			// Connect selection state, Expanded property and Selected property in bi-directional manner.
			Track(() => Element.Expander.Expanded, UpdateGroupExpanded);
			Track(() => Element.Model.Expanded, UpdateExpanderExpanded);
			Track(() => Element.Model.Expanded, RefreshItems);
			UpdateExpanderExpanded();

			// A hit toggles the expander, which flows into Model.Expanded through the tracking
			// above.
			Element.Hit += OnHit;
		}

		void OnHit(object sender, EventArgs e)
		{
			// AlwaysExpanded groups ignore hits, and their expander is hidden.
			if (!Element.Model.AlwaysExpanded)
			{
				Element.Expander.Expanded = !Element.Expander.Expanded;
			}
		}

		void UpdateExpanderVisibility()
		{
			Element.Expander.HideIfTrueOrShow(Element.Model.AlwaysExpanded, nameof(Element.Expander.Expanded));
		}

		void UpdateGroupExpanded()
		{
			Element.Model.Expanded = Element.Expander.Expanded;
		}

		void UpdateExpanderExpanded()
		{
			Element.Expander.Expanded = Element.Model.Expanded;
		}

		void RefreshItems()
		{
			var itemsView = Element.FindParent<Cyriren.Presentation.Elements.ItemsView>();
			itemsView?.RefreshItems();

			// Collapse all other groups at this level.
			if (Element.Model.Expanded &&
				Element.Model.Level.ExpandingBehaviour == Cyriren.Presentation.Elements.GroupLevelExpandingBehaviour.OnlyOneGroupExpanded)
			{
				// Without a parent ItemsView there are no sibling groups to collapse.
				if (itemsView == null) return;

				foreach (var otherItem in itemsView.Items.OfType<Cyriren.Presentation.Elements.GroupItem>())
				{
					if (otherItem == Element) continue;

					// Group items of another level are skipped, so every same-level group is
					// collapsed.
					if (otherItem.Model.Level != Element.Model.Level) continue;

					otherItem.Model.Expanded = false;
				}
			}
		}
	}
}
