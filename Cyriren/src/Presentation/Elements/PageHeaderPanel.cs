/*
 * Header container for a page: title and subtitle text, optional tabs, actions, action-form and
 * list-extra panels, and a close button. Each panel setter keeps the parent links consistent: the
 * outgoing panel's Parent is cleared before the incoming panel is attached to this header, and
 * PropertyChanged fires once after the swap. Assigning the current panel again does nothing, and
 * assigning null only detaches the old one.
 */
namespace Cyriren.Presentation.Elements
{
    internal sealed class PageHeaderPanel : Container
    {
        private string _title;
        private string _subtitle;
        private TabsPanel _tabsPanel;
        private ActionsPanel _actionsPanel;
        private ActionFormPanel _actionFormPanel;
        private ItemsPageExtraPanel _listExtraPanel;

        public PageHeaderPanel()
        {
            // The close button is parented here once; it is get-only, so it is never replaced.
            CloseButton.Parent = this;
        }

        /// <summary>
        /// Title and Subtitle go through SetProperty, so their change notification follows the base
        /// class rules.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                SetProperty(ref _title, value);
            }
        }

        public string Subtitle
        {
            get
            {
                return _subtitle;
            }

            set
            {
                SetProperty(ref _subtitle, value);
            }
        }

        /// <summary>
        /// Example: replacing tabs panel P1 with P2 sets P1.Parent to null, then sets P2.Parent to
        /// this header, and then raises TabsPanel.
        /// </summary>
        public TabsPanel TabsPanel
        {
            get
            {
                return _tabsPanel;
            }

            set
            {
                if (_tabsPanel == value)
                    return;

                if (_tabsPanel != null)
                {
                    _tabsPanel.Parent = null;
                }

                _tabsPanel = value;

                if (_tabsPanel != null)
                {
                    _tabsPanel.Parent = this;
                }

                FirePropertyChanged(nameof(TabsPanel));
            }
        }

        public ActionsPanel ActionsPanel
        {
            get
            {
                return _actionsPanel;
            }

            set
            {
                if (_actionsPanel == value)
                    return;

                if (_actionsPanel != null)
                {
                    _actionsPanel.Parent = null;
                }

                _actionsPanel = value;

                if (_actionsPanel != null)
                {
                    _actionsPanel.Parent = this;
                }

                FirePropertyChanged(nameof(ActionsPanel));
            }
        }

        public ActionFormPanel ActionFormPanel
        {
            get
            {
                return _actionFormPanel;
            }

            set
            {
                if (_actionFormPanel == value)
                    return;

                if (_actionFormPanel != null)
                {
                    _actionFormPanel.Parent = null;
                }

                _actionFormPanel = value;

                if (_actionFormPanel != null)
                {
                    _actionFormPanel.Parent = this;
                }

                FirePropertyChanged(nameof(ActionFormPanel));
            }
        }

        public ItemsPageExtraPanel ListExtraPanel
        {
            get
            {
                return _listExtraPanel;
            }

            set
            {
                if (_listExtraPanel == value)
                    return;

                if (_listExtraPanel != null)
                {
                    _listExtraPanel.Parent = null;
                }

                _listExtraPanel = value;

                if (_listExtraPanel != null)
                {
                    _listExtraPanel.Parent = this;
                }

                FirePropertyChanged(nameof(ListExtraPanel));
            }
        }

        /// <summary>
        /// A cross-icon button that starts hidden; it appears only once something sets Hidden to
        /// false.
        /// </summary>
        public Button CloseButton { get; } = new Button(IconType.Cross) { Hidden = true };
    }
}
