/*
 * Keeps the application bar's Logo property current. It tracks the application's root page and
 * logo, listens for changes on the root page, its navigation panel and the logo, and raises a Logo
 * change on the controlled element when one of a few relevant properties changes. Start sets
 * everything up, and Finish detaches every handler it attached.
 */
using System;
using System.ComponentModel;

using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

using static Cyriren.Presentation.Elements.Application;

namespace Cyriren.Platform.Controllers
{
    internal class AppBarLogoController : BindingController<View, ApplicationBar>
    {
        /// <summary>
        /// These hold the instances whose PropertyChanged events are currently subscribed, so the
        /// same instances can be unsubscribed later.
        /// </summary>
        private NavigationPanel? _navigationPanel;
        private RootPage? _rootPage;
        private ApplicationLogo? _logo;

        protected override void Start()
        {
            // Each update method is tied to the value its expression reads; the direct calls below
            // apply the current values at once.
            Track(() => Current.RootPage, UpdateRootPage);
            Track(() => Current.Logo, UpdateLogo);

            UpdateLogo();
            UpdateRootPage();
        }

        private void UpdateRootPage()
        { 
            // Detach from the old page and panel first, so a replaced page stops raising Logo
            // changes and handlers are never attached twice.
            UnsubscribeRootPage();

            _rootPage = Current.RootPage;

            // With no root page there is nothing to subscribe to, but a change is still published
            // because the page went away.
            if (_rootPage == null)
            {
                PublishLogoChanged();
                return;
            }

            _rootPage.PropertyChanged += OnRootPageChanged;

            // The panel is read only here, when the root page is updated.
            _navigationPanel = _rootPage.NavigationPanel;

            if (_navigationPanel != null)
            {
                _navigationPanel.PropertyChanged += OnNavigationPanelChanged;
            }

            PublishLogoChanged();
        }

        private void UpdateLogo()
        {
            // The same instance is skipped, which keeps its handler from being attached twice and
            // avoids a needless notification.
            if (_logo == Current.Logo)
                return;

            if (_logo != null)
                _logo.PropertyChanged -= OnLogoChanged;

            _logo = Current.Logo;
            _logo.PropertyChanged += OnLogoChanged;

            PublishLogoChanged();
        }

        void OnRootPageChanged(Object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PrimaryNavigationKind")
                PublishLogoChanged();
        }

        void OnLogoChanged(Object? sender, PropertyChangedEventArgs e)
        {
            // Only these three logo properties lead to a Logo change.
            if (e.PropertyName != "NavigationTarget" &&
                e.PropertyName != "CollapsedNavigationBarImageSource" &&
                e.PropertyName != "ExpandedNavigationBarImageSource")
                return;

            PublishLogoChanged();
        }

        void OnNavigationPanelChanged(Object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Hidden")
                PublishLogoChanged();
        }

        protected override void Finish()
        {
            // Detach from the logo, then from the page and panel, before the base class finishes.
            if (_logo != null)
                _logo.PropertyChanged -= OnLogoChanged;

            _logo = null;

            UnsubscribeRootPage();

            base.Finish();
        }

        void UnsubscribeRootPage()
        {
            if (_navigationPanel != null)
                _navigationPanel.PropertyChanged -= OnNavigationPanelChanged;
                
            _navigationPanel = null;

            if (_rootPage != null)
                _rootPage.PropertyChanged -= OnRootPageChanged;

            _rootPage = null;
        }

        void PublishLogoChanged()
        {
            // Every watched change ends here and is reported as a change of the element's Logo
            // property.
            Element.FirePropertyChanged("Logo");
        }
    }
}
