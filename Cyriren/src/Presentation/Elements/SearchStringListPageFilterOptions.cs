/*
 * Search string options for a list page, which start from defaults and the panel's current
 * placeholder. Setup copies them into the page's search panel and switches filtering to the search
 * string style.
 */
using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SearchStringListPageFilterOptions<MODEL> : ListPageFilterOptions<MODEL>
    {
        internal SearchStringListPageFilterOptions(ListPageDataSource<MODEL> dataSource) : base(dataSource)
        {
            // Read from the panel at construction, so Setup writes the same text back unless
            // InputPlaceholder was changed.
            InputPlaceholder = DataSource.Page.SearchPanel.PatternInput.Placeholder;
            MinPatternLength = 1;
            SearchDelay = TimeSpan.FromMilliseconds(300);
        }

        public TimeSpan SearchDelay
        {
            get;
            set;
        }
        public string InputPlaceholder
        {
            get;
            set;
        }
        public int MinPatternLength
        {
            get;
            set;
        }
        public SearchStartMode SearchStartMode
        {
            get;
            set;
        }

        /// <summary>
        /// The options are plain properties, so changes made after Setup reach the panel only when
        /// Setup runs again.
        /// </summary>
        internal virtual void Setup()
        {
            DataSource.Filtering.FilterStyle = FilterStyle.SearchString;
            DataSource.Page.SearchPanel.SearchDelay = SearchDelay;
            DataSource.Page.SearchPanel.SearchStartMode = SearchStartMode;
            DataSource.Page.SearchPanel.MinSearchPatternLength = MinPatternLength;
            DataSource.Page.SearchPanel.PatternInput.Placeholder = InputPlaceholder;
        }
    }
}
