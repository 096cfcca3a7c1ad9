/*
 * Holds the settings for a Flex-style token filter on a list page, and Setup turns them into
 * delegates on the page's flex filter panel and data source. The suggestion delegate and the
 * search delegate both fetch token lists from SearchContext, convert them to view lists and drop
 * tokens already in use. The filter-model delegate turns the panel's tokens into a Query through
 * BuildQuery, and the load delegate, when configured, runs that Query against the index and
 * converts documents to models. Token definitions are loaded from SearchContext once and cached.
 * Setup captures SearchContext, DocumentsSortTokenInfo, TokenNamesToLoad and
 * ConvertDocumentToModelDelegate, while the strategy, ExtraFilter and the remaining delegates are
 * read each time a delegate runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Cyriren.Search;
using Cyriren.Search.Queries;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Описание параметров поиска страницы списка текстового поиска в стиле Flex.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public class SetupSearchEngineListPageFlexFilterArgs<MODEL>: ListPageFilteringSourceSettings<MODEL>.SetupListPageFilterArgs
{
    /// <summary>
    /// Cache filled by the first LoadTokenDefintions call; null means the definitions are not
    /// loaded yet.
    /// </summary>
    private ITokenDefinitionList _tokenDefinitions;

    /// <summary>
    /// Список имен определений токенов, токены которых будут предлагаться для выбора в качестве предполагаемых значений для ввода (подсказок).
    /// </summary>
    public List<string> SuggestedTokenNames { get; } = new();

    /// <summary>
    /// Список имен определений токенов, токены которых будут использоваться при поисковом запросе токенов по введенной в поиск строке.
    /// </summary>
    public List<string> TokenNamesForSearch { get; } = new();

    /// <summary>
    /// Токены, которыми будет инициализирован фильтр (компонент) при загрузке страницы.
    /// </summary>
    public List<QueryToken> InitialTokens { get; } = new();

    /// <summary>
    /// Список токенов, которые нужно дозагрузить вместе с документами по полученным моделям при построении модели 
    /// для компонента.
    /// </summary>
    public List<string> TokenNamesToLoad { get; } = new();

    /// <summary>
    /// Defaults: the placeholder is taken from the panel's current input, so Setup writes the same
    /// value back unless it was changed; the search delay is 300 ms and the minimum pattern length
    /// is 1 character.
    /// </summary>
    internal SetupSearchEngineListPageFlexFilterArgs(ListPageDataSource<MODEL> dataSource)
    	: base(dataSource)
    {
    	SearchTokenAutocompletePlaceholder = dataSource.Page.FlexFilterPanel.TokenInput.Placeholder;
        StartTokenSearchDelay = TimeSpan.FromMilliseconds(300);
        SearchTokenAutocompleteMinPatternLength = 1;
    }

    /// <summary>
    /// Placeholder, который будет использоваться при вводе фильтра в текстовое поле.
    /// </summary>
    public string SearchTokenAutocompletePlaceholder { get; set; }
    /// <summary>
    /// Internal, so only code in this assembly can change these; Setup copies both to the panel's
    /// token input.
    /// </summary>
    internal TimeSpan StartTokenSearchDelay { get; set; }
    internal int SearchTokenAutocompleteMinPatternLength { get; set; }

    /// <summary>
    /// Используемая стратегия поиска.
    /// </summary>
    public ReductionSearchStrategy ReductionSearchStrategy { get; set; }

    /// <summary>
    /// Индекс поиска (доступ к токенам и документам).
    /// </summary>
    public ISearchIndex SearchContext { get; set; }

    /// <summary>
    /// Токен, определяющий способ сортировки.
    /// </summary>
    public SortTokenInfo DocumentsSortTokenInfo { get; set; }

    /// <summary>
    /// Делегат для настройки списков предлагаемых токенов при необходимости.
    /// </summary>
    public Func<List<QueryTokensList>, Task<List<QueryTokensList>>> CustomizeSuggestedTokensListsDelegate { get; set; }

    /// <summary>
    /// Делегат, реализующий построение списка токенов исходя из переданной строки.
    /// </summary>
    public Func<string, List<QueryToken>> BuildNewTokensFromPatternDelegate { get; set; }

    /// <summary>
    /// Делегат, реализующий конвертацию документов из результатов поиска в модели.
    /// </summary>
    public Func<IDocument, MODEL> ConvertDocumentToModelDelegate { get; set; }

    /// <summary>
    /// Делегат, реализующий построение запроса из переданной последовательности токенов.
    /// </summary>
    public Func<IEnumerable<QueryToken>, Query> BuildQueryDelegate { get; set; }

    /// <summary>
    /// Дополнительный фильтр из кода.
    /// </summary>
    public Query ExtraFilter { get; set; }

    /// <summary>
    /// Call after every property is configured. The style, placeholder, delay, minimum length and
    /// initial tokens are applied to the panel before the SearchContext check, so they stay applied
    /// even when the check throws.
    /// </summary>
    internal void Setup()
    {
        DataSource.Filtering.FilterStyle = FilterStyle.Flex;
        DataSource.Page.FlexFilterPanel.TokenInput.Placeholder = SearchTokenAutocompletePlaceholder;
        DataSource.Page.FlexFilterPanel.TokenInput.StartSearchDelay = StartTokenSearchDelay;
        DataSource.Page.FlexFilterPanel.TokenInput.MinPatternLength = SearchTokenAutocompleteMinPatternLength;
        DataSource.Page.FlexFilterPanel.AddTokens(InitialTokens);
        
        var searchContext = SearchContext;
        if (searchContext == null)
        {
            throw new ArgumentException("Свойство SearchContext должно быть проинициализировано");
        }

        if (SuggestedTokenNames != null)
        {
            // Builds suggestions: up to 100 tokens for each name in SuggestedTokenNames, without
            // those already used, ordered by that list.
            DataSource.Page.FlexFilterPanel.LoadTokensListsDelegate = async usedTokens =>
            {
                // With SuggestsAndTokensSearch, suggestions come only from documents that match
                // the current tokens, or from ExtraFilter when there are no tokens; with any other
                // strategy, no document filter is applied.
                var tokensLists = await searchContext.GetTokensByNames(new GetTokensByNamesRequest
                {
                    DocumentsFilter = ReductionSearchStrategy == ReductionSearchStrategy.SuggestsAndTokensSearch
                            ? DataSource.Page.FlexFilterPanel.Tokens.Count > 0 ? BuildQuery(DataSource.Page.FlexFilterPanel.Tokens) : ExtraFilter
                            : null,
                    TokensNames = SuggestedTokenNames.ToArray(),
                    CountPerTokenName = 100
                });
                var tokenDefinitions = await LoadTokenDefintions();
                var tokensListsSource = ConvertTokensLists(tokensLists, tokenDefinitions);
                // For each used token, the first token in a list of the same type with an equal
                // value is removed, so it is not offered again.
                foreach (var tokensList in tokensListsSource)
                {
                    foreach (var token in usedTokens)
                    {
                        if (tokensList.TokenType.Equals(token.Type))
                        {
                            var tokenViewModelToRemove = tokensList.FirstOrDefault(x => x.Value.Equals(token.Value));
                            if (tokenViewModelToRemove != null)
                            {
                                tokensList.Remove(tokenViewModelToRemove);
                            }
                        }
                    }
                }

                // Lists are ordered by the position of their type name in SuggestedTokenNames; a
                // name missing from it gets index -1 and sorts first.
                tokensListsSource.Sort((x,y) => SuggestedTokenNames.IndexOf(x.TokenType.Name).CompareTo(SuggestedTokenNames.IndexOf(y.TokenType.Name)));

                var setup = CustomizeSuggestedTokensListsDelegate;
                if (setup != null)
                {
                    // The customization delegate receives every list wrapped as a QueryTokensList,
                    // and its result fully replaces the lists, so in this branch the reduction
                    // below is skipped.
                    var queryTokens = new List<QueryTokensList>();
                    foreach (var tokenList in tokensListsSource)
                    {
                        queryTokens.Add(new QueryTokensList(tokenList));
                    }

                    var customized = await setup(queryTokens);
                    tokensListsSource = new List<TokensList>();
                    foreach (var queryTokenList in customized)
                    {
                        tokensListsSource.Add(queryTokenList);
                    }
                }
                else
                {
                    // Without customization and with reduction on, a list with only one token
                    // left, or none, is dropped.
                    if (ReductionSearchStrategy != ReductionSearchStrategy.NotUse)
                    {
                        var optimized = new List<TokensList>();
                        foreach (var queryTokenList in tokensListsSource)
                        {
                            if (queryTokenList.Count <= 1)
                            {
                                continue;
                            }

                            optimized.Add(queryTokenList);

                        }

                        tokensListsSource = optimized;
                    }
                }

                return tokensListsSource;
            };
        }

        // Searches tokens for the typed pattern, drops used and emptied lists, and orders the
        // result by TokenNamesForSearch.
        DataSource.Page.FlexFilterPanel.SearchTokensDelegate = async (request) =>
        {
            Query filter = null;
            // Only SuggestsAndTokensSearch restricts the search to documents that match the
            // current tokens; with no tokens, BuildQuery returns ExtraFilter.
            if (ReductionSearchStrategy == ReductionSearchStrategy.SuggestsAndTokensSearch)
            {
                filter = BuildQuery(DataSource.Page.FlexFilterPanel.Tokens);
            }

            var tokenDefinitions = await LoadTokenDefintions();
            // When no names were configured, the first search fills TokenNamesForSearch with every
            // definition name, and later searches keep using that list.
            if (TokenNamesForSearch.Count == 0)
            {
                TokenNamesForSearch.AddRange(tokenDefinitions.Select(x => x.Name));
            }

            // Asks for three more tokens per name than the panel requested, for example 13 when 10
            // are requested.
            var tokensLists = await searchContext.SearchTokens(new Cyriren.Search.SearchTokensRequest
            {
                DocumentsFilter = filter,
                Pattern = request.SearchPattern,
                TokensNames = TokenNamesForSearch.ToArray(),
                CountPerTokenName = request.CountPerTokenType + 3
            }, request.CancellationToken);

            var tokensListsSource = ConvertTokensLists(tokensLists, tokenDefinitions);
            foreach (var tokensList in tokensListsSource)
            {
                foreach (var token in request.UsedTokens)
                {
                    if (tokensList.TokenType.Equals(token.Type))
                    {
                        var tokenViewModelToRemove = tokensList.FirstOrDefault(x => x.Value.Equals(token.Value));
                        if (tokenViewModelToRemove != null)
                        {
                            tokensList.Remove(tokenViewModelToRemove);
                        }
                    }
                }
            }

            // Removing used tokens can empty a list. The decrement keeps the index on the element
            // that shifted into the removed slot.
            for (int i = 0; i < tokensListsSource.Count; i++)
            {
                if (tokensListsSource[i].Count == 0)
                {
                    tokensListsSource.RemoveAt(i);
                    i--;
                }
            }

            tokensListsSource.Sort((x, y) => TokenNamesForSearch.IndexOf(x.TokenType.Name)
                .CompareTo(TokenNamesForSearch.IndexOf(y.TokenType.Name)));

            return tokensListsSource;
        };

        // Typed text becomes custom tokens only when BuildNewTokensFromPatternDelegate is set.
        if (BuildNewTokensFromPatternDelegate != null)
        {
            DataSource.Page.FlexFilterPanel.BuildNewTokensDelegate = async pattern =>
            {
                var tokenDefinitions = await LoadTokenDefintions();
                var tokens = BuildNewTokensFromPatternDelegate(pattern);
                foreach (var token in tokens)
                {
                    // A type whose text still equals its name gets the definition's display name,
                    // if that definition is found.
                    if (token.Type.Name == token.Type.Text)
                    {
                        var td = tokenDefinitions[token.Type.Name];
                        if (td != null)
                        {
                            token.Type.Text = td.DisplayName;
                        }
                    }
                    // A hint left equal to the type name is replaced by the type's text, which may
                    // by then be the display name.
                    if (token.Hint == token.Type.Name)
                    {
                        token.Hint = token.Type.Text;
                    }

                    token.Type.IsCustomTokenType = true;
                }

                return tokens.Cast<Token>().ToList();
            };
        }

        // The sort token is captured here, so changing DocumentsSortTokenInfo after Setup has no
        // effect on loading.
        var sortToken = DocumentsSortTokenInfo;
        // With no tokens and no ExtraFilter, or when BuildQuery returns null (for example, tokens
        // that are not QueryToken with no ExtraFilter), the filter is AllwaysQuery.
        DataSource.Page.FlexFilterPanel.BuildFilterModelDelegate = () =>
        {
            Query documentQuery = null;
            if (DataSource.Page.FlexFilterPanel.Tokens.Count > 0 || ExtraFilter != null)
            {
                documentQuery = BuildQuery(DataSource.Page.FlexFilterPanel.Tokens);
            }

            if (documentQuery == null)
            {
                documentQuery = Query.AllwaysQuery;
            }

            return documentQuery;
        };

        // The data source's load delegate is replaced only when both tokens to load and a
        // converter are set; otherwise it is left as it was.
        if (TokenNamesToLoad.Count > 0 && ConvertDocumentToModelDelegate != null)
        {
            var tokensToReturn = TokenNamesToLoad.ToArray();
            var convertDocumentToModel = ConvertDocumentToModelDelegate;
            DataSource.LoadAsyncDelegate = async request =>
            {
                // FilterModel is expected to be the Query from BuildFilterModelDelegate; any other
                // type becomes null here.
                var filter = request.FilterModel as Query;
                var docs = await searchContext.SearchDocuments(new SearchDocumentsRequest
                {
                    SearchQuery = filter,
                    StartIndex = request.StartIndex,
                    Count = request.RequestedCount,
                    TokensToReturn = tokensToReturn,
                    SortToken = sortToken
                });
                // Documents are converted one by one, in the order the index returned them.
                var list = new List<MODEL>(); 
                foreach (var doc in docs)
                {
                    list.Add(convertDocumentToModel(doc));
                }

                return list;
            };
        }
    }

    /// <summary>
    /// Returns the cached definitions, or loads them from SearchContext, read at call time, on the
    /// first call.
    /// </summary>
    private async Task<ITokenDefinitionList> LoadTokenDefintions()
    {
        if (_tokenDefinitions != null)
        {
            return _tokenDefinitions;
        }

        _tokenDefinitions = await SearchContext.LoadTokenDefinitions();
        return _tokenDefinitions;
    }

    /// <summary>
    /// Returns ExtraFilter when there is no QueryToken. Sorting by type name places tokens of the
    /// same type next to each other for grouping, and the sort is stable, so tokens of one type
    /// keep their order. A custom BuildQueryDelegate receives this sorted list, and ExtraFilter is
    /// not added by BuildQuery in that case.
    /// </summary>
    private Query BuildQuery(IEnumerable<Token> tokens)
    {
        if (tokens == null || !tokens.Any())
        {
            return ExtraFilter;
        }

        var queryTokens = tokens
            .OfType<QueryToken>()
            .OrderBy(x => x.Type.Name)
            .ToList();

        if (queryTokens.Count == 0)
        {
            return ExtraFilter;
        }

        var customBuildQuery = BuildQueryDelegate;
        if (customBuildQuery != null)
        {
            return customBuildQuery(queryTokens);
        }

        var tokenName = queryTokens[0].Type.Name;
        Query rootQuery = ExtraFilter;
        // The first token opens the first group and is negated when Inverse is set.
        Query subQuery = queryTokens[0].Inverse ? !queryTokens[0].Value : queryTokens[0].Value;
        for (int i = 1; i < queryTokens.Count; i++)
        {
            var token = queryTokens[i];
            // Consecutive plain tokens of one type are OR-ed into a group; a new type, a custom
            // token or an inverted token (current or previous) closes the group, which is AND-ed
            // into the root. For example, A1, A2, B1 gives ExtraFilter & (A1 | A2) & B1.
            if (tokenName != token.Type.Name || token.IsCustom || token.Inverse
                || queryTokens[i - 1].IsCustom || queryTokens[i - 1].Inverse)
            {
                tokenName = token.Type.Name;
                rootQuery &= subQuery;
                subQuery = token.Inverse ? !token.Value : token.Value;
            }
            else
            {
                subQuery |= token.Value;
            }
        }

        // The last open group is AND-ed in as well; for a single token T the result is ExtraFilter
        // & T.
        return rootQuery & subQuery;
    }

    /// <summary>
    /// Each list gets a QueryTokenType named after its definition and labeled with the definition's
    /// display name. Each token's value is a HasTokenQuery built from its name and id, and its hint
    /// is the display name. Tokens with null Text are skipped, and lists left empty are not
    /// returned.
    /// </summary>
    private static List<TokensList> ConvertTokensLists(
        IReadOnlyCollection<ITokensList> tokensLists,
        ITokenDefinitionList tokenDefinitions)
    {
        var sourceTokenLists = new List<TokensList>();
        foreach (var list in tokensLists)
        {
            var tokenType = new QueryTokenType(list.TokenDefinitionName)
            {
                Text = tokenDefinitions[list.TokenDefinitionName].DisplayName
            };
            var tokens = new TokensList(tokenType);
            foreach (var tokenData in list)
            {
                var token = tokenType.GetToken(new HasTokenQuery(tokenData.Name, tokenData.Id), tokenData.StringValue);
                token.Hint = tokenDefinitions[list.TokenDefinitionName].DisplayName;
                if (token.Text != null)
                {
                    tokens.Add(token);
                }
            }

            if (tokens.Count > 0)
            {
                sourceTokenLists.Add(tokens);
            }

        }

        return sourceTokenLists;
    }
}
