/*
 * Connects a list page's flex filter panel and its data source to a search index, so the index
 * serves token suggestions, token search, token creation, the filter model and document loading.
 * Set the properties first, then call Setup: it copies the input settings onto the panel's token
 * input and installs delegates that the panel and data source call later. Those delegates read
 * some properties at call time, such as ReductionSearchStrategy, ExtraFilter and
 * BuildQueryDelegate. Others are captured when Setup runs, such as the sort token, the model
 * converter and TokenNamesToLoad. Token definitions are fetched once and cached for all delegates,
 * and BuildQuery turns the panel's tokens plus ExtraFilter into one Query.
 */
using Cyriren.Search;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public class SearchEngineListPageFilterOptions<MODEL> : ListPageFilterOptions<MODEL>
{
	/// <summary>
	/// Names requested for suggestions; their order here sets the order of the suggestion lists.
	/// </summary>
	public List<string> SuggestedTokenNames { get; } = new();

	/// <summary>
	/// If still empty at the first token search, it is filled with every definition name and stays
	/// filled; its order sets the order of the results.
	/// </summary>
	public List<string> TokenNamesForSearch { get; } = new() { };

	/// <summary>
	/// Added to the panel at the very end of Setup, after all delegates are installed.
	/// </summary>
	public List<QueryToken> InitialTokens { get; } = new();

	/// <summary>
	/// Document loading is installed only when this is non-empty and ConvertDocumentToModelDelegate
	/// is set; these names are passed as the tokens to return.
	/// </summary>
	public List<string> TokenNamesToLoad { get; } = new();

	/// <summary>
	/// The placeholder starts as the panel's current one, so Setup writes it back unchanged unless
	/// the caller replaces it.
	/// </summary>
	internal SearchEngineListPageFilterOptions(ListPageDataSource<MODEL> dataSource) : base(dataSource)
	{
		this.SearchTokenAutocompletePlaceholder = dataSource.Page.FlexFilterPanel.TokenInput.Placeholder;
		this.StartTokenSearchDelay = TimeSpan.FromMilliseconds(300);
		this.SearchTokenAutocompleteMinPatternLength = 1;
    }

	/// <summary>
	/// Подсказка при значении строки поиска-автозаполнения по умолчанию
	/// </summary>
	public string SearchTokenAutocompletePlaceholder { get; set; }

	/// <summary>
	/// Пауза перед началом поиска значений при употреблении клавиатуры для ввода текста поиска-автозаполнения
	/// </summary>
	internal TimeSpan StartTokenSearchDelay { get; set; }

	/// <summary>
	/// Минимальная длина образца в поиске-автозаполнения
	/// </summary>
	internal Int32 SearchTokenAutocompleteMinPatternLength { get; set; }

	/// <summary>
	/// Как будут совмещаться предложения и ввод в фазе поиска токенов
	/// </summary>
	public ReductionSearchStrategy ReductionSearchStrategy { get; set; }

        /// <summary>
        /// Контекст поиска, должен быть проинициализирован
        /// </summary>
        public ISearchIndex SearchContext { get; set; }

	/// <summary>
	/// Инфо о сортировочном токене для загрузки документов
	/// </summary>
	public SortTokenInfo DocumentsSortTokenInfo { get; set; }

	/// <summary>
	/// Делегат для настройки предложений фильтра.
	/// </summary>
	public Func<List<QueryTokensList>, Task<List<QueryTokensList>>> CustomizeSuggestedTokensListsDelegate { get; set; }

	/// <summary>
	/// When set, the panel can turn a typed pattern into new tokens, each marked as a custom token
	/// type.
	/// </summary>
	public Func<string, List<QueryToken>> BuildNewTokensFromPatternDelegate { get; set; }

	public Func<IDocument, MODEL> ConvertDocumentToModelDelegate { get; set; }

	/// <summary>
	/// Replaces the default grouping in BuildQuery; on that path ExtraFilter is not combined in.
	/// </summary>
	public Func<IEnumerable<QueryToken>, Query> BuildQueryDelegate { get; set; }

	/// <summary>
	/// Used alone when no query tokens exist; otherwise it is the base that every token group is
	/// ANDed onto in the default path.
	/// </summary>
	public Query ExtraFilter { get; set; }

	internal void Setup()
	{
        this.DataSource.Filtering.FilterStyle = FilterStyle.Flex;
		this.DataSource.Page.FlexFilterPanel.TokenInput.Placeholder = this.SearchTokenAutocompletePlaceholder;
		this.DataSource.Page.FlexFilterPanel.TokenInput.StartSearchDelay = this.StartTokenSearchDelay;
		this.DataSource.Page.FlexFilterPanel.TokenInput.MinPatternLength = this.SearchTokenAutocompleteMinPatternLength;

        // The null check comes after the token input settings are already written to the panel.
        var searchContext = this.SearchContext;
        if (searchContext == null) 
			throw new ArgumentException("Свойство SearchContext должно быть проинициализировано");

		if (this.SuggestedTokenNames != null) 
		{
			this.DataSource.Page.FlexFilterPanel.LoadTokensListsDelegate = async (usedTokens) =>
			{
				// Under OnlySuggests the suggestions ignore the current tokens; otherwise they are
				// narrowed by the query built from them. Each name returns at most 100 tokens.
				var tokensLists = await searchContext.GetTokensByNames(new GetTokensByNamesRequest() {
					DocumentsFilter = this.ReductionSearchStrategy == ReductionSearchStrategy.OnlySuggests ? null : this.BuildQuery(this.DataSource.Page.FlexFilterPanel.Tokens),
					TokensNames = this.SuggestedTokenNames.ToArray(),
					CountPerTokenName = 100
				},
				CancellationToken.None);

                var tokenDefinitions = await this.LoadTokenDefinitions();
                var tl = SearchEngineListPageFilterOptions<MODEL>.ConvertTokensLists(tokensLists, tokenDefinitions);

				// For each used token, drops the first entry of the same type and value, so
				// already chosen values are not suggested again.
				foreach (var t in tl) 
				{ 
					foreach (var token in usedTokens)
					{
						if (t.TokenType.Equals(token.Type)) 
						{
							var duplicate = t.FirstOrDefault(x => x.Value.Equals(token.Value));
							if (duplicate != null) t.Remove(duplicate);
						}
					}
                }

                tl.Sort((x, y) => this.SuggestedTokenNames.IndexOf(x.TokenType.Name).CompareTo(this.SuggestedTokenNames.IndexOf(y.TokenType.Name)));
				// A custom delegate gets copies wrapped as QueryTokensList and its result is cast
				// back; this path skips the single-entry narrowing below.
				if (this.CustomizeSuggestedTokensListsDelegate != null) 
				{
					var queryLists = new List<QueryTokensList>();
					foreach (var t in tl)
						queryLists.Add(new QueryTokensList(t));
					var customizedLists = await this.CustomizeSuggestedTokensListsDelegate(queryLists);
                    tl = new List<TokensList>(customizedLists.ConvertAll(x => (TokensList)x));
                }
				else if (this.ReductionSearchStrategy != ReductionSearchStrategy.OnlySuggests)
				{
					// Keeps only lists with two or more tokens. A list left with one value after
					// narrowing is dropped.
					var narrowedLists = new List<TokensList>();
					foreach (var t in tl) 
						if (t.Count > 1)
							narrowedLists.Add(t);
					tl = narrowedLists;
                }
                return tl;
			};
		}
		
		this.DataSource.Page.FlexFilterPanel.SearchTokensDelegate = async (request) => {
			Query filter = null; 
			// Only SuggestsAndTokensSearch limits token search by the current filter.
			if (this.ReductionSearchStrategy == ReductionSearchStrategy.SuggestsAndTokensSearch) 
				filter = this.BuildQuery(this.DataSource.Page.FlexFilterPanel.Tokens);

            var tokenDefinitions = await this.LoadTokenDefinitions();
			if (this.TokenNamesForSearch.Count == 0)
			{
				this.TokenNamesForSearch.AddRange(tokenDefinitions.Select( x=> x.Name));
			}

			var tokensLists = await searchContext.SearchTokens(new Cyriren.Search.SearchTokensRequest() {
				DocumentsFilter = filter,
				Pattern = request.SearchPattern,
				TokensNames = this.TokenNamesForSearch.ToArray(),
                CountPerTokenName = request.CountPerTokenType + 3 //+3 for procession-filtration (inplace) and deduplicate (on the client)
            },
			request.CancellationToken);

            // The extra tokens requested above are not trimmed back to CountPerTokenType here.
            var resultTokenLists = SearchEngineListPageFilterOptions<MODEL>.ConvertTokensLists(tokensLists, tokenDefinitions);
            foreach (var t in resultTokenLists)
            {
                foreach (var token in request.UsedTokens)
                {
                    if (t.TokenType.Equals(token.Type))
                    {
                        var duplicate = t.FirstOrDefault(x => x.Value.Equals(token.Value));
                        if (duplicate != null) t.Remove(duplicate);
                    }
                }
            }
            // Deduplication can empty a list; i-- re-checks the element that shifted into slot i.
            for (var i = 0; i < resultTokenLists.Count; i++)
            {
                if (resultTokenLists[i].Count == 0)
                {
                    resultTokenLists.RemoveAt(i);
                    i--;
                }
            }
            // Types missing from TokenNamesForSearch get index -1 and sort first.
            resultTokenLists.Sort((x, y) => this.TokenNamesForSearch.IndexOf(x.TokenType.Name).CompareTo(this.TokenNamesForSearch.IndexOf(y.TokenType.Name)));

			return resultTokenLists;
		};

		if (this.BuildNewTokensFromPatternDelegate != null) 
		{
			this.DataSource.Page.FlexFilterPanel.BuildNewTokensDelegate = async (pattern) =>
			{
				var tokenDefinitions = await this.LoadTokenDefinitions();

				var resultList = this.BuildNewTokensFromPatternDelegate(pattern);
				foreach (var item in resultList) 
				{
					// A type whose text still equals its name gets the definition's display name
					// when one is found; a hint equal to the name then follows the type text.
					if (item.Type.Name == item.Type.Text) {
						var td = tokenDefinitions[item.Type.Name];
                        if (td != null)
						    item.Type.Text = td.DisplayName;
                    }
						
					if (item.Hint == item.Type.Name) 
						item.Hint = item.Type.Text;
					item.Type.IsCustomTokenType = true;
				}

                return resultList.Cast<Token>().ToList();
            };
        }

        var sortToken = this.DocumentsSortTokenInfo;
        this.DataSource.Page.FlexFilterPanel.BuildFilterModelDelegate = (() => {
			// No tokens and no ExtraFilter gives AllwaysQuery. If tokens exist but none is a
			// QueryToken and ExtraFilter is null, BuildQuery returns null.
			return (this.DataSource.Page.FlexFilterPanel.Tokens.Count == 0 && this.ExtraFilter == null) ? 
				Query.AllwaysQuery : 
				this.BuildQuery(this.DataSource.Page.FlexFilterPanel.Tokens);
        });
        if (this.TokenNamesToLoad.Count > 0 && this.ConvertDocumentToModelDelegate != null) 
		{
            var tokensToReturn = this.TokenNamesToLoad.ToArray();
            var convertDocumentToModel = this.ConvertDocumentToModelDelegate;
            this.DataSource.LoadAsyncDelegate = async (request) =>
            {
                // A filter model that is not a Query gives a null search query.
                var query = request.FilterModel as Query;

                var documents = await searchContext.SearchDocuments(new SearchDocumentsRequest()
                {
                    SearchQuery = query,
                    StartIndex = request.StartIndex,
                    Count = request.RequestedCount,
                    TokensToReturn = tokensToReturn,
                    SortToken = sortToken
                },
                CancellationToken.None);

                var res = new List<MODEL>();
                foreach (var document in documents)
                {
                    res.Add(convertDocumentToModel(document));
                }
                return res;
            };
		}
			
		this.DataSource.Page.FlexFilterPanel.AddTokens(this.InitialTokens);

	}

	/// <summary>
	/// Caches the definitions in _tokenDefinitions. Calls made before the first load finishes each
	/// start their own load.
	/// </summary>
	private async Task<ITokenDefinitionList> LoadTokenDefinitions()
	{
		if (_tokenDefinitions != null) 
			return _tokenDefinitions;

		_tokenDefinitions = await SearchContext.LoadTokenDefinitions(CancellationToken.None);
		return _tokenDefinitions;
    }
	private ITokenDefinitionList _tokenDefinitions = null!;

    /// <summary>
    /// Sorts the query tokens by type name. Consecutive plain tokens of the same type are ORed into
    /// one group, and the groups are ANDed onto ExtraFilter. For example, City=A, City=B, Tag=X
    /// gives ExtraFilter &amp; (A | B) &amp; X. Inverse or custom tokens always form their own
    /// group, and an inverse token is negated.
    /// </summary>
    private Query? BuildQuery(IEnumerable<Token>? tokens)
	{
		if (tokens == null || tokens.Any() == false)
			return this.ExtraFilter;
		var usedTokens = 
			tokens
			.OfType<QueryToken>()
			.OrderBy(x => x.Type.Name)
			.ToList();

		if (usedTokens.Count == 0 )
			return this.ExtraFilter;

		if (this.BuildQueryDelegate != null) 
			return this.BuildQueryDelegate(usedTokens);

		var tp = usedTokens[0].Type.Name;

		Query? resultQuery = this.ExtraFilter;
		Query? currQuery = usedTokens[0].Inverse ? !usedTokens[0].Value : usedTokens[0].Value;

        for (var i = 1; i < usedTokens.Count; i++)
		{
			var item = usedTokens[i];
			// A new group starts when the type changes, or when the current or previous token is
			// custom or inverse.
			if (tp != item.Type.Name || item.IsCustom || item.Inverse || usedTokens[i - 1].IsCustom || usedTokens[i - 1].Inverse)
			{
				tp = item.Type.Name;
				resultQuery = resultQuery & currQuery;
                currQuery = item.Inverse ? !item.Value : item.Value;
			}
			else 
			{
                currQuery = currQuery | item.Value;
            }
		}
		return resultQuery & currQuery;
    }

    /// <summary>
    /// A list's type text is the definition's display name, falling back to its name. Each token
    /// becomes a HasTokenQuery by name and id with the display name as its hint. Tokens whose Text
    /// is null are skipped, and lists left empty are dropped.
    /// </summary>
    private static List<TokensList> ConvertTokensLists(IReadOnlyCollection<ITokensList> tokensLists, ITokenDefinitionList tokenDefinitions)
    {
		var res = new List<TokensList>();
        foreach (var tl in tokensLists)
        {
            var tt = new QueryTokenType(tl.TokenDefinitionName);
			tt.Text = tokenDefinitions[tl.TokenDefinitionName]?.DisplayName ?? tokenDefinitions[tl.TokenDefinitionName]?.Name;
            var resl = new TokensList(tt);
            foreach (var token in tl)
            {
                var query = new Cyriren.Search.Queries.HasTokenQuery(token.Name, token.Id);
                var qt = tt.GetToken(query, token.StringValue);
				qt.Hint = tokenDefinitions[tl.TokenDefinitionName]?.DisplayName;
                if (qt.Text != null) resl.Add(qt);
            }
            if (resl.Count > 0) res.Add(resl);
        }
        return res;
    }

}
