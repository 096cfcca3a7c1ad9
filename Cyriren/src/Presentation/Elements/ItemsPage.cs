/*
 * Base for pages that show items. It builds the header actions panel, the search and token filter
 * panels and the search button, and holds the search pattern and filter model they feed.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class ItemsPage : ContentPage
    {
        internal ItemsPage()
        {
            // The actions panel must exist before it is handed to the page header and before the
            // search button is added to its internal buttons.
            HeaderActionPanel = new HeaderActionsPanel(this);
            PageHeader.ActionsPanel = HeaderActionPanel;
            SearchPanel = new SearchPanel(this);
            FlexFilterPanel = new FlexFilterPanel(this);
            SearchButton = new SearchButton(this);
            HeaderActionPanel.InternalButtons.Add(SearchButton);
        }

        internal abstract Element ItemsContainer { get; }

        internal SearchButton SearchButton { get; }
        public HeaderActionsPanel HeaderActionPanel { get; }
        internal SearchPanel SearchPanel { get; }

        internal FlexFilterPanel FlexFilterPanel { get; }

        string _searchPattern;
        internal string SearchPattern
        {
            get => _searchPattern;
            set => SetProperty(ref _searchPattern, value);
        }

        object _filterModel;
        /// <summary>
        /// Typed as object because the filter panel's model delegate returns object, such as a
        /// read-only token collection or null.
        /// </summary>
        internal object FilterModel
        {
            get => _filterModel;
            set => SetProperty(ref _filterModel, value);
        }

        /// <summary>
        /// Creates the filter page that the search panel's filter button opens.
        /// </summary>
        internal Func<FilterPage> CreateFilterPageDelegate { get; set; }
    }
}
