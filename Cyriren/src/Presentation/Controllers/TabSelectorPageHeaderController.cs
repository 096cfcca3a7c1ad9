/*
 * Lets a TabSelectorPage header stand in for the page header of its current content. On each
 * Content change, the previous content's header is unsubscribed and shown again. The new one is
 * hidden, its ActionsPanel and ListExtraPanel are copied onto the selector header, and its later
 * ListExtraPanel and ActionFormPanel changes are forwarded. _content records which header holds
 * the subscription so Finish can detach it.
 */
namespace Cyriren.Presentation.Controllers
{
    using Elements;

    //For listing tabselector content panel + header content tabselector actionsaction
    class TabSelectorPageHeaderController : Controller<TabSelectorPage>
    {
        ContentPage _content;

        /// <summary>
        /// Start binds TabsPanel once through UpdateHeader; later Content changes go straight to
        /// UpdateContentHeader.
        /// </summary>
        protected override void Start()
        {
            Track(() => Element.Content, UpdateContentHeader);
            UpdateHeader();
        }
        protected override void Finish()
        {
            if (_content != null)
                _content.PageHeader.PropertyChanged -= ContentHeaderPropertyChanged;
            _content = null;
            base.Finish();
        }

        private void UpdateHeader()
        {
            Element.Header.TabsPanel = Element.TabsPanel;
            UpdateContentHeader();
        }

        private void UpdateContentHeader()
        {
            if (_content != null)
            {
                _content.PageHeader.PropertyChanged -= ContentHeaderPropertyChanged;

                // Shown with the same "Internal" key that Hide uses below.
                _content.PageHeader.ShowAndEnable("Internal");
            }


            _content = Element.Content;
            if (Element.Content is null)
            {
                Element.Header.ActionsPanel = null;
                return;
            }

            // ActionFormPanel is not copied here; it reaches the selector header only through the
            // change handler.
            _content.PageHeader.PropertyChanged += ContentHeaderPropertyChanged;

            Element.Content.PageHeader.Hide("Internal");
            Element.Header.ActionsPanel = Element.Content.PageHeader.ActionsPanel;
            Element.Header.ListExtraPanel = Element.Content.PageHeader.ListExtraPanel;
        }

        private void ContentHeaderPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PageHeaderPanel.ListExtraPanel))
            {
                Element.Header.ListExtraPanel = _content.PageHeader.ListExtraPanel;
                return;
            }
            if (e.PropertyName == nameof(PageHeaderPanel.ActionFormPanel))
            {
                Element.Header.ActionFormPanel = _content.PageHeader.ActionFormPanel;
                return;
            }
        }
    }
}
