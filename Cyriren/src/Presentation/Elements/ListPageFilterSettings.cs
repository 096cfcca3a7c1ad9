/*
 * Page filtering settings that forward the search pattern, filter model and filter page delegate
 * to the data source's page, and switch which filter panel is available. FilterStyle is set
 * internally, for example by RemoteListPageFilterOptions.Setup, while ShowFilterPanel and
 * HideFilterPanel only toggle panel activity.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class ListPageFilterSettings<MODEL> : BaseNotifyPropertyChanged, IFilterSettings
    {
        internal ListPageFilterSettings(ListPageDataSource<MODEL> owner) => DataSource = owner;

        internal ListPageDataSource<MODEL> DataSource { get; }

        /// <summary>
        /// The page's search pattern and filter model, which its data source requests with.
        /// </summary>
        public string SearchPattern
        {
            get => DataSource.Page.SearchPattern;
            set => DataSource.Page.SearchPattern = value;
        }

        public object FilterModel
        {
            get => DataSource.Page.FilterModel;
            set => DataSource.Page.FilterModel = value;
        }

        /// <summary>
        /// The filter page that the search panel's filter button opens; the button is there only
        /// while a delegate is set.
        /// </summary>
        public Func<FilterPage> CreateFilterPageDelegate
        {
            get => DataSource.Page.CreateFilterPageDelegate;
            set
            {
                DataSource.Page.CreateFilterPageDelegate = value;
                DataSource.Page.SearchPanel.FilterPanel.Enabled = value != null;
            }
        }

        private FilterStyle _filterStyle;
        public FilterStyle FilterStyle
        {
            get => _filterStyle;
            internal set
            {
                // Same style: no event and no panel changes.
                if (Equals(_filterStyle, value)) return;
                _filterStyle = value;
                FirePropertyChanged(nameof(FilterStyle));
                var showSearchPanel = _filterStyle == FilterStyle.SearchString;
                var showFlexPanel = _filterStyle == FilterStyle.Flex;
                // Only the matching panel stays enabled; the other is deactivated first. Choosing
                // Flex disables the search panel and enables the flex panel without activating it;
                // a style that is neither disables both.
                if (!showSearchPanel) DataSource.Page.SearchPanel.Active = false;
                if (!showFlexPanel) DataSource.Page.FlexFilterPanel.Active = false;
                DataSource.Page.SearchPanel.Enabled = showSearchPanel;
                DataSource.Page.FlexFilterPanel.Enabled = showFlexPanel;
            }
        }

        public void ShowFilterPanel(bool hideSearchButton = false)
        {
            // Any style other than Flex activates the search panel, even when that panel is
            // disabled.
            if (FilterStyle == FilterStyle.Flex)
                this.DataSource.Page.FlexFilterPanel.Active = true;
            else
                this.DataSource.Page.SearchPanel.Active = true;
            if (hideSearchButton) this.DataSource.Page.SearchButton.Hide();

        }
        /// <summary>
        /// Deactivates both panels whatever the style, and does not show a search button hidden by
        /// ShowFilterPanel.
        /// </summary>
        public void HideFilterPanel()
        {
            this.DataSource.Page.SearchPanel.Active = false;
            this.DataSource.Page.FlexFilterPanel.Active = false;
        }
    }
}
