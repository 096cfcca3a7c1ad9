/*
 * Holds the filtering configuration of a list page data source and applies it to the page's search
 * panel and flex-filter panel. The filter style decides which of the two panels is enabled, and
 * changing the style deactivates whichever panel no longer applies. Each setup method builds an
 * arguments object seeded from the page's current panel settings and lets the caller's callback
 * adjust it. It then applies the result, which also sets the style. ShowFilterPanel and
 * HideFilterPanel afterwards toggle panel activity according to that style.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ListPageFilteringSourceSettings<MODEL> : BaseNotifyPropertyChanged, IFilteringSourceSettings
{
    private string _searchPattern;
    private object _filterModel;
    private FilterStyle _filterStyle;

    /// <summary>
    /// Only owner is kept; the dataSource argument is not stored, and every panel access goes
    /// through owner.Page.
    /// </summary>
    internal ListPageFilteringSourceSettings(ListPageDataSource<MODEL> owner, IDataSource dataSource)
    {
        DataSource = owner;
    }

    internal ListPageDataSource<MODEL> DataSource { get; }

    public string SearchPattern
    {
        get => _searchPattern;
        set => SetProperty(ref _searchPattern, value);
    }

    public object FilterModel
    {
        get => _filterModel;
        set => SetProperty(ref _filterModel, value);
    }

    public FilterStyle FilterStyle
    {
        get => _filterStyle;
        internal set
        {
            // Returning early on an equal style skips both the notification and the panel changes,
            // so re-applying the current style leaves panel activity as it is.
            if (Equals(_filterStyle, value)) return;
            _filterStyle = value;
            FirePropertyChanged(nameof(FilterStyle));

            bool styleIsSearchString = _filterStyle == FilterStyle.SearchString,
                styleIsFlex = _filterStyle == FilterStyle.Flex;

            // The panel matching the new style keeps its current Active value. For example,
            // switching from SearchString to Flex sets SearchPanel.Active and SearchPanel.Enabled
            // to false and FlexFilterPanel.Enabled to true, but does not activate the flex panel.
            if (!styleIsSearchString) DataSource.Page.SearchPanel.Active = false;
            if (!styleIsFlex) DataSource.Page.FlexFilterPanel.Active = false;

            DataSource.Page.SearchPanel.Enabled = styleIsSearchString;
            DataSource.Page.FlexFilterPanel.Enabled = styleIsFlex;
        }
    }

    public void SetupSearchStringFilter
    (Action<SetupListPageSearchStringFilterArgs> setup)
    {
        var args = new SetupListPageSearchStringFilterArgs(DataSource);
        // A null setup is tolerated, and the defaults set in the arguments constructor are then
        // applied unchanged.
        setup?.Invoke(args);

        args.Setup();
    }

    public void SetupSearchStringFilter()
    {
        // Applies the defaults: a 300 ms delay, a minimum pattern length of 1 and the panel's
        // existing placeholder.
        SetupSearchStringFilter(_ => { });
    }

    public void SetupRemoteFlexFilter
    (Action<SetupRemoteListPageFlexFilterArgs> setup)
    {
        var args = new SetupRemoteListPageFlexFilterArgs(DataSource);
        setup?.Invoke(args);

        args.Setup();
    }

    public void ShowFilterPanel(bool always = false)
    {
        // Any style other than Flex, including one never set up, opens the search panel.
        if (FilterStyle == FilterStyle.Flex) DataSource.Page.FlexFilterPanel.Active = true;
        else DataSource.Page.SearchPanel.Active = true;

        // HideFilterPanel does not show the button again, so hiding it lasts beyond this call.
        if (always) DataSource.Page.SearchButton.Hide();
    }

    public void HideFilterPanel()
    {
        DataSource.Page.SearchPanel.Active = false;
        DataSource.Page.FlexFilterPanel.Active = false;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class SetupListPageFilterArgs
    {
        internal SetupListPageFilterArgs(ListPageDataSource<MODEL> dataSource)
        {
            DataSource = dataSource;
        }

        internal ListPageDataSource<MODEL> DataSource { get; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SetupListPageSearchStringFilterArgs : SetupListPageFilterArgs
    {
        internal SetupListPageSearchStringFilterArgs(ListPageDataSource<MODEL> dataSource) : base(dataSource)
        {
            // Seeding from the panel's current placeholder means a setup callback that leaves it
            // untouched writes the same value back.
            InputPlaceholder = DataSource.Page.SearchPanel.PatternInput.Placeholder;
            MinPatternLength = 1;
            SearchDelay = TimeSpan.FromMilliseconds(300);
        }

        public TimeSpan SearchDelay { get; set; }

        public string InputPlaceholder { get; set; }

        public int MinPatternLength { get; set; }

        public SearchStartMode SearchStartMode { get; set; }

        public Func<string, MODEL, bool> MatchSearchPatternDelegate { get; set; }

        internal virtual void Setup()
        {
            // Setting the style first disables and deactivates the flex panel before the search
            // panel settings are written.
            DataSource.Filtering.FilterStyle = FilterStyle.SearchString;
            DataSource.Page.SearchPanel.SearchDelay = SearchDelay;
            DataSource.Page.SearchPanel.SearchStartMode = SearchStartMode;
            DataSource.Page.SearchPanel.MinSearchPatternLength = MinPatternLength;
            DataSource.Page.SearchPanel.PatternInput.Placeholder = InputPlaceholder;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SetupRemoteListPageFlexFilterArgs : SetupListPageFilterArgs
    {
        /// <summary>
        /// InitialTokens are added to the flex panel during Setup, while TokensLists serve only as
        /// a fallback source for the token-lists delegate.
        /// </summary>
        public List<Token> InitialTokens { get; } = new();

        public List<TokensList> TokensLists { get; } = new();

        internal SetupRemoteListPageFlexFilterArgs(ListPageDataSource<MODEL> dataSource) : base(dataSource)
        {
            SearchTokenAutocompletePlaceholder = dataSource.Page.FlexFilterPanel.TokenInput.Placeholder;
            StartTokenSearchDelay = TimeSpan.FromMilliseconds(300);
            SearchTokenAutocompleteMinPatternLength = 1;
        }

        public string SearchTokenAutocompletePlaceholder { get; set; }

        public TimeSpan StartTokenSearchDelay { get; set; }

        public int SearchTokenAutocompleteMinPatternLength { get; set; }

        public Func<IReadOnlyCollection<Token>, Task<List<TokensList>>> RefreshTokensListsAsyncDelegate { get; set; }

        internal Func<Token, MODEL, bool> MatchTokenDelegate { get; set; }

        public Func<SearchTokensRequest, Task<List<TokensList>>> SearchTokensAsyncDelegate { get; set; }

        public Func<string, Task<List<Token>>> BuildNewTokensFromPatternDelegate { get; set; }

        internal void Setup()
        {
            DataSource.Filtering.FilterStyle = FilterStyle.Flex;

            DataSource.Page.FlexFilterPanel.TokenInput.Placeholder = SearchTokenAutocompletePlaceholder;
            DataSource.Page.FlexFilterPanel.TokenInput.StartSearchDelay = StartTokenSearchDelay;
            DataSource.Page.FlexFilterPanel.TokenInput.MinPatternLength = SearchTokenAutocompleteMinPatternLength;
            DataSource.Page.FlexFilterPanel.AddTokens(InitialTokens);
            DataSource.Page.FlexFilterPanel.LoadTokensListsDelegate = RefreshTokensListsAsyncDelegate;
            DataSource.Page.FlexFilterPanel.SearchTokensDelegate = SearchTokensAsyncDelegate;
            DataSource.Page.FlexFilterPanel.BuildNewTokensDelegate = BuildNewTokensFromPatternDelegate;

            // The fallback is installed only when no refresh delegate was given and at least one
            // static list exists.
            if (DataSource.Page.FlexFilterPanel.LoadTokensListsDelegate is null && TokensLists.Count > 0)
            {
                // The same List instance is captured, so lists added to TokensLists after Setup
                // still appear in later calls.
                var lists = TokensLists;
                DataSource.Page.FlexFilterPanel.LoadTokensListsDelegate = tokens =>
                {
                    var result = new List<TokensList>();

                    foreach (var list in lists)
                    {
                        var newList = new TokensList(list.TokenType);
                        // Each call builds fresh lists that leave out tokens already selected. For
                        // example, a list of type T holding a, b and c, with b selected, yields a
                        // new list of type T holding a and c. A list whose tokens are all selected
                        // is still returned, but empty.
                        newList.AddRange(list.Where(x => !tokens.Contains(x)));
                        result.Add(newList);
                    }

                    // The result is produced synchronously and wrapped in an already completed
                    // task.
                    return Task.FromResult(result);
                };
            }
        }
    }
}
