/*
 * Options for a flex token filter whose tokens come from caller delegates. Defaults are the token
 * input's current placeholder, a 300 ms search delay and a one-character minimum pattern; Setup
 * switches the page to flex filtering, copies these to the token input, adds the initial tokens
 * and installs the delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RemoteListPageFilterOptions<MODEL> : ListPageFilterOptions<MODEL>
    {
        public List<Token> InitialTokens { get; } = new List<Token>();
        public List<TokensList> TokensLists { get; } = new List<TokensList>();

        internal RemoteListPageFilterOptions(ListPageDataSource<MODEL> dataSource) : base(dataSource)
        {
            SearchTokenAutocompletePlaceholder = dataSource.Page.FlexFilterPanel.TokenInput.Placeholder;
            StartTokenSearchDelay = TimeSpan.FromMilliseconds(300);
            SearchTokenAutocompleteMinPatternLength = 1;
        }

        public string SearchTokenAutocompletePlaceholder { get; set; }
        public TimeSpan StartTokenSearchDelay { get; set; }
        public int SearchTokenAutocompleteMinPatternLength { get; set; }

        public Func<IReadOnlyCollection<Token>, Task<List<TokensList>>> RefreshTokensListsAsyncDelegate { get; set; }
        public Func<SearchTokensRequest, Task<List<TokensList>>> SearchTokensAsyncDelegate { get; set; }
        public Func<string, Task<List<Token>>> BuildNewTokensFromPatternDelegate { get; set; }
        internal void Setup()
        {
            DataSource.Filtering.FilterStyle = FilterStyle.Flex;

            var tokensPanel = DataSource.Page.FlexFilterPanel;
            tokensPanel.TokenInput.Placeholder = SearchTokenAutocompletePlaceholder;
            tokensPanel.TokenInput.StartSearchDelay = StartTokenSearchDelay;
            tokensPanel.TokenInput.MinPatternLength = SearchTokenAutocompleteMinPatternLength;

            tokensPanel.AddTokens(InitialTokens);
            // Assigned even when null, replacing any delegate already on the panel.
            tokensPanel.LoadTokensListsDelegate = RefreshTokensListsAsyncDelegate;
            tokensPanel.SearchTokensDelegate = SearchTokensAsyncDelegate;
            tokensPanel.BuildNewTokensDelegate = BuildNewTokensFromPatternDelegate;

            // With no refresh delegate, static TokensLists act as the source: each call returns
            // fresh lists of the same token types minus tokens already chosen, so a list A, B, C
            // with B chosen yields A, C.
            if (DataSource.Page.FlexFilterPanel.LoadTokensListsDelegate == null && TokensLists.Count > 0)
            {
                // Captures the list object itself, so lists added to TokensLists later are still
                // offered.
                var lists = TokensLists;
                DataSource.Page.FlexFilterPanel.LoadTokensListsDelegate = (tokens) =>
                {
                    var newLists = new List<TokensList>();
                    foreach (var list in lists)
                    {
                        var newList = new TokensList(list.TokenType);
                        // Chosen tokens are matched with Contains on the passed collection; a list
                        // whose tokens are all chosen still appears, empty.
                        newList.AddRange(list.Where(x => !tokens.Contains(x)));
                        newLists.Add(newList);
                    }
                    return Task.FromResult(newLists);
                };
            }
        }
    }
}
