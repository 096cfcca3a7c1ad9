/*
 * Extension helpers on Element. One walks up the tree to the nearest ancestor of a given type. The
 * others set or read the element's three-state visibility through SetVisibility, passing an
 * optional context string along.
 */
using Cyriren.Presentation.Elements;

namespace System
{
	public static class ElementsExtentionMethods
	{
		internal static T FindParent<T>(this Element self)
			where T : ComplexElement
		{
			// The search starts from the parent, so self is never returned even if it is a T. The
			// method returns null when no ancestor matches.
			var parent = self.Parent;

			while (parent != null && !(parent is T))
			{
				parent = parent.Parent;
			}

			return (T) parent;
		}

		internal static void Hide(this Element self, string context = null)
		{
			self.SetVisibility(VisibilityState.Hidden, context);
		}

		internal static void ShowButDisable(this Element self, string context = null)
		{
			self.SetVisibility(VisibilityState.VisibleDisabled, context);
		}

		internal static void ShowAndEnable(this Element self, string context = null)
		{
			self.SetVisibility(VisibilityState.VisibleEnabled, context);
		}

		internal static void HideIfTrueOrShow(this Element self, bool codition, string context = null)
		{
			// Hidden when the condition is true, otherwise visible and enabled; this helper never
			// produces the disabled state.
			self.SetVisibility(codition ? VisibilityState.Hidden : VisibilityState.VisibleEnabled, context);
		}

		internal static void ShowIfTrueOrHide(this Element self, bool codition, string context = null)
		{
			self.SetVisibility(codition ? VisibilityState.VisibleEnabled : VisibilityState.Hidden, context);
		}

		internal static bool IsVisible(this Element self)
		{
			// A null element counts as not visible, and VisibleDisabled counts as visible.
			if (self == null) return false;

			return self.Visibility != VisibilityState.Hidden;
		}

		internal static bool IsEnabled(this Element self)
		{
			// Only VisibleEnabled counts as enabled, and null gives false.
			if (self == null) return false;

			return self.Visibility == VisibilityState.VisibleEnabled;
		}
	}
}
