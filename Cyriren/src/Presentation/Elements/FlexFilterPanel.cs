/*
 * Holds the token filter of an items page: a set of distinct tokens, the token-type selectors and
 * search results shown beside them, and a text input for typing tokens. Tokens change only through
 * AddToken, AddTokens and RemoveToken, while Tokens gives callers a read-only view over the same
 * collection. Loading, searching and building tokens are left to delegates set by the owner. The
 * filter model comes from a replaceable delegate that by default snapshots the current tokens.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
    internal sealed class FlexFilterPanel : ItemsPageExtraPanel
    {
        public FlexFilterPanel(ItemsPage page) : base(page)
        {
            // The initializers of _tokens, Selectors and TokensSearchResult run before the base
            // constructor, so all three collections already exist when they are attached here as
            // child collections.
            AttachChildrenCollection(Selectors);
            TokenInput = new SearchTokenAutocomplete() { Parent = this };
            AttachChildrenCollection(_tokens);
            AttachChildrenCollection(TokensSearchResult);
            // Wraps the same _tokens instance, so it shows every add and remove made through this
            // panel.
            Tokens = new BatchReadOnlyObservableCollection<Token>(_tokens);
            BuildFilterModelDelegate = BuildDefaultFilterModel;
        }

        BatchObservableCollection<Token> _tokens = new BatchObservableCollection<Token>();
        public BatchObservableCollection<SearchTokenSelector> Selectors { get; } = new BatchObservableCollection<SearchTokenSelector>();

        public BatchReadOnlyObservableCollection<Token> Tokens { get; }
        
        public bool AddToken(Token token)
        {
            // Equal tokens are rejected through Contains, so adding one again returns false and
            // leaves the collection unchanged.
            if (_tokens.Contains(token))
                return false;
            
            _tokens.Add(token);

            return true;
        }

        public void AddTokens(params Token[] tokens)
        {
            // Groups the adds into one update; the finally block ends the update even if the
            // enumeration throws.
            _tokens.BeginUpdate();

            try
            {
                foreach (var token in tokens)
                    AddToken(token);
            }
            finally
            {
                _tokens.EndUpdate();
            }
        }
        public void AddTokens(IEnumerable<Token> tokens)
        {
            _tokens.BeginUpdate();

            try
            {
                foreach (var token in tokens)
                    AddToken(token);
            }
            finally
            {
                _tokens.EndUpdate();
            }
        }

        public bool RemoveToken(Token token) => _tokens.Remove(token);

        public SearchTokenAutocomplete TokenInput { get; }

        public BatchObservableCollection<TokensCollectionView> TokensSearchResult { get; } = new BatchObservableCollection<TokensCollectionView>();
        
        Func<IReadOnlyCollection<Token>, Task<List<TokensList>>> _loadTokensListsDelegate;
        public Func<IReadOnlyCollection<Token>, Task<List<TokensList>>> LoadTokensListsDelegate
        {
            get => _loadTokensListsDelegate;
            set => SetProperty(ref _loadTokensListsDelegate, value);
        }

        Func<SearchTokensRequest, Task<List<TokensList>>> _searchTokensDelegate;
        public Func<SearchTokensRequest, Task<List<TokensList>>> SearchTokensDelegate
        {
            get => _searchTokensDelegate;
            set => SetProperty(ref _searchTokensDelegate, value);
        }

        Func<string, Task<List<Token>>> _buildNewTokensDelegate;
        public Func<string, Task<List<Token>>> BuildNewTokensDelegate
        {
            get => _buildNewTokensDelegate;
            set => SetProperty(ref _buildNewTokensDelegate, value);
        }

        Func<object> _buildFilterModelDelegate;
        internal Func<object> BuildFilterModelDelegate
        {
            get => _buildFilterModelDelegate;
            set => SetProperty(ref _buildFilterModelDelegate, value);
        }

        object BuildDefaultFilterModel()
        {
            // An empty token set gives null rather than an empty collection; otherwise ToList
            // copies the tokens, so the returned model stays the same when tokens are added or
            // removed later.
            if (Tokens.Count == 0)
                return null;

            return new ReadOnlyCollection<Token>(Tokens.ToList());
        }
    }
}
