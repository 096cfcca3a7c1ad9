/*
 * Shows the application bar while at least one toolbar or the back button is visible, and hides it
 * once all of them are hidden. The bar is re-evaluated when the back button's visibility changes,
 * when any toolbar raises a Visibility property change, and when toolbars are added or removed.
 * Each toolbar is subscribed to in Start or when it joins the collection, and unsubscribed when it
 * leaves or in Finish.
 */
using Cyriren.Presentation.Elements;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Cyriren.Presentation.Controllers
{
    class ApplicationBarController : Controller<ApplicationBar>
    {
        protected override void Start()
        {
            Track(() => Element.BackButton.Visibility, UpdateBarVisibility);
            UpdateBarVisibility();

            foreach (var item in Element.ToolbarsPanel.Toolbars)
                item.PropertyChanged += OnVisibilityChanged;

            Element.ToolbarsPanel.Toolbars.CollectionChanged += OnToolbarItemsChanged;
        }

        private void OnToolbarItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems and OldItems can be null, for example on a Reset, so both loops fall back
            // to an empty array.
            foreach (var item in e.NewItems ?? Array.Empty<Toolbar>())
                ((Toolbar)item).PropertyChanged += OnVisibilityChanged;
            foreach (var item in e.OldItems ?? Array.Empty<Toolbar>())
                ((Toolbar)item).PropertyChanged -= OnVisibilityChanged;
            UpdateBarVisibility();
        }

        private void OnVisibilityChanged(object? sender, PropertyChangedEventArgs e)
        {
            var toolbar = (Toolbar)sender!;
            // Other property changes on a toolbar cannot change the bar's visibility and are
            // ignored.
            if (e.PropertyName is "Visibility")
                UpdateBarVisibility();
        }

        private void UpdateBarVisibility()
        {
            var visibleToolbar = Element.ToolbarsPanel.Toolbars.Any(x => !x.IsHidden());
            var backButtonIsNotHidden = !Element.BackButton.IsHidden();
            Element.ShowIfTrueOrHide(visibleToolbar || backButtonIsNotHidden);
        }

        /// <summary>
        /// Detaches from every toolbar still in the collection, so that no toolbar keeps calling
        /// into this controller after it finishes.
        /// </summary>
        protected override void Finish()
        {
            foreach (var item in Element.ToolbarsPanel.Toolbars)
                item.PropertyChanged -= OnVisibilityChanged;

            Element.ToolbarsPanel.Toolbars.CollectionChanged -= OnToolbarItemsChanged;
            base.Finish();
        }
    }
}
