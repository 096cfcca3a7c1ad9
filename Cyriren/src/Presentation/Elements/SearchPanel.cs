/*
 * Defines the search button placed in an items page's header and the search panel that goes with
 * it. The panel holds the pattern input, a filter button and a filter panel, together with the
 * search delay, minimum length and start mode settings.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    sealed class SearchButton : PushButton
    {
        public SearchButton(ItemsPage page)
        {
            Icon = IconType.Loupe;
            Page = page;
        }

        public ItemsPage Page { get; }
    }

    sealed class SearchPanel : ItemsPageExtraPanel
    {
        public SearchPanel(ItemsPage itemsPage) : base(itemsPage)
        {
            // A MaxLength of int.MaxValue leaves the pattern length unlimited in practice.
            PatternInput = new TextInput() { Placeholder = "Введите поисковый запрос", MaxLength = int.MaxValue, Parent = this };
            FilterButton = new FilterButton() { Parent = this };
            FilterPanel = new FilterPanel() { Parent = this };
        }
        internal TextInput PatternInput { get; }

        internal FilterButton FilterButton { get; }

        internal FilterPanel FilterPanel { get; }

        TimeSpan _searchDelay;
        /// <summary>
        /// This setting, MinSearchPatternLength and SearchStartMode are filled in by the search
        /// string filter options when their Setup runs.
        /// </summary>
        public TimeSpan SearchDelay
        {
            get => _searchDelay;
            set => SetProperty(ref _searchDelay, value);
        }

        int _minSearchPatternLength;
        public int MinSearchPatternLength
        {
            get => _minSearchPatternLength;
            set => SetProperty(ref _minSearchPatternLength, value);
        }

        SearchStartMode _searchStartMode;
        public SearchStartMode SearchStartMode
        {
            get => _searchStartMode;
            set => SetProperty(ref _searchStartMode, value);
        }
    }
}
