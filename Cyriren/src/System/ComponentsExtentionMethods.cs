using Cyriren.Presentation.Elements;

namespace System
{
    public static class ComponentsExtentionMethods
    {
        /// <summary>
        /// Walks up from the direct parent, never testing self; returns null when no ancestor is a
        /// T.
        /// </summary>
        internal static T FindParent<T>(this Element self) where T: Element
        {
            var parent = self.Parent;

            while (parent != null && parent is not T)
            {
                parent = parent.Parent;
            }

            return parent as T;
        }

        internal static void Hide(this Element self, string? context = null)
        {
            self.SetVisibility(Visibility.Hidden, context);
        }

        internal static void ShowButDisable(this Element self, string? context = null)
        {
            self.SetVisibility(Visibility.VisibleDisabled, context);
        }

        internal static void ShowAndEnable(this Element self, string? context = null)
        {
            self.SetVisibility(Visibility.VisibleEnabled, context);
        }

        /// <summary>
        /// True hides the element; false shows it enabled, never disabled.
        /// </summary>
        internal static void HideIfTrueOrShow(this Element self, bool codition, string? context = null)
        {
            self.SetVisibility(codition ? Visibility.Hidden : Visibility.VisibleEnabled, context);
        }

        internal static void ShowIfTrueOrHide(this Element self, bool codition, string? context = null)
        {
            self.SetVisibility(codition ? Visibility.VisibleEnabled : Visibility.Hidden, context);
        }

        /// <summary>
        /// Desc Property - Synonym for Visibility.Hidden
        /// </summary>
        /// <param name="self"></param>
        /// <returns>True if hidden; false otherwise</returns>
        internal static bool IsHidden(this Element? self)
        {
            // A null element counts as not hidden, and the visibility checks below also return
            // false for null.
            if (self == null) return false;
            return self.Visibility == Visibility.Hidden;
        }

        /// <summary>
        /// Desc Property - Synonym for Visibility.VisibleEnabled or Visibility.VisibleDisabled
        /// </summary>
        /// <param name="self"></param>
        /// <returns>True if visible; false otherwise</returns>
        internal static bool IsVisible(this Element? self)
        {
            if (self == null) return false;
            return self.IsVisibleAndEnabled() || self.IsVisibleAndDisabled();
        }

        /// <summary>
        /// Desc Property - Synonym for Visibility.VisibleEnabled
        /// </summary>
        /// <param name="self"></param>
        /// <returns>True if visible and enabled; false otherwise</returns>
        internal static bool IsVisibleAndEnabled(this Element? self)
        {
            if (self == null) return false;
            return self.Visibility == Visibility.VisibleEnabled;
        }

        /// <summary>
        /// Desc Property - Synonym for Visibility.VisibleDisabled
        /// </summary>
        /// <param name="self"></param>
        /// <returns>True if visible but disabled; false otherwise</returns>
        internal static bool IsVisibleAndDisabled(this Element? self)
        {
            if (self == null) return false;
            return self.Visibility == Visibility.VisibleDisabled;
        }
    }
}
