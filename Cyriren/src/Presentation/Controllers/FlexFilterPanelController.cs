using System.Threading;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// Drives the flex filter panel: the chosen tokens make the page filter, the selectors offer the
/// suggested tokens of each type, and the token input searches tokens by the typed pattern.
/// </summary>
internal class FlexFilterPanelController : Controller<FlexFilterPanel>
{
    static readonly string PANEL_ACTIVE = nameof(PANEL_ACTIVE);

    /// <summary>
    /// How many tokens of one type a pattern search asks for.
    /// </summary>
    const int TokensPerTypeCount = 10;

    /// <summary>
    /// Counts suggestion loads, so a slower older load does not overwrite a newer one.
    /// </summary>
    private int _loadIndex;

    protected override void Start()
    {
        Element.TokenInput.DataSource.SearchDelegate = SearchTokens;
        Element.TokenInput.CommitDelegate = CommitToken;
        Element.TokenInput.CancelDelegate = ClearInput;

        InvokeAndTrack(() => Element.TokenInput.StartSearchDelay, UpdateSearchDelay);
        InvokeAndTrack(() => Element.Enabled, UpdateVisibility);
        InvokeAndTrack(() => Element.Active, UpdateVisibility);
        InvokeAndTrack(() => Element.Active, ApplyFilter);
        Track(() => Element.LoadTokensListsDelegate, LoadSelectors);
        Track((IBatchNotifyCollectionChanged)Element.Tokens, _ => OnTokensChanged());

        Element.CloseButton.Click += OnCloseButtonClick;

        LoadSelectors();
    }

    protected override void Finish()
    {
        Element.CloseButton.Click -= OnCloseButtonClick;
        Element.TokenInput.DataSource.SearchDelegate = null;
        Element.TokenInput.CommitDelegate = null;
        Element.TokenInput.CancelDelegate = null;

        base.Finish();
    }

    private void UpdateSearchDelay()
    {
        Element.TokenInput.DataSource.SearchDelay = Element.TokenInput.StartSearchDelay;
    }

    private void UpdateVisibility()
    {
        Element.ShowIfTrueOrHide(Element.Enabled && Element.Active, PANEL_ACTIVE);
    }

    private void OnCloseButtonClick(object? sender, EventArgs e)
    {
        Element.Active = false;
    }

    private void OnTokensChanged()
    {
        ApplyFilter();
        LoadSelectors();
    }

    /// <summary>
    /// The chosen tokens filter the page only while the panel is open.
    /// </summary>
    private void ApplyFilter()
    {
        Element.Page.FilterModel = Element.Active ? Element.BuildFilterModelDelegate?.Invoke() : null;
    }

    private void CommitToken(Token token)
    {
        Element.AddToken(token);
        ClearInput();
    }

    private void ClearInput()
    {
        Element.TokenInput.Text = null;
    }

    private async void LoadSelectors()
    {
        var loadIndex = ++_loadIndex;
        var load = Element.LoadTokensListsDelegate;

        var lists = load == null ? new List<TokensList>() : await load(Element.Tokens.ToList()) ?? new List<TokensList>();

        // The controller may have finished, or a newer load started, meanwhile.
        if (Element == null || loadIndex != _loadIndex)
            return;

        var selectors = new List<SearchTokenSelector>();
        foreach (var list in lists)
        {
            var selector = new SearchTokenSelector(list.TokenType);
            foreach (var token in list)
                selector.Tokens.Add(token);
            selectors.Add(selector);
        }

        Element.Selectors.ReplaceBy(selectors);
    }

    /// <summary>
    /// Tokens built from the pattern itself come first, then the tokens found by it; an empty
    /// pattern finds nothing.
    /// </summary>
    private async Task<List<Token>> SearchTokens(string pattern, CancellationToken cancellation)
    {
        var result = new List<Token>();

        if (pattern == string.Empty)
            return result;

        var buildNewTokens = Element.BuildNewTokensDelegate;
        if (buildNewTokens != null)
            result.AddRange(await buildNewTokens(pattern) ?? new List<Token>());

        var searchTokens = Element.SearchTokensDelegate;
        if (searchTokens != null)
        {
            var lists = await searchTokens(new SearchTokensRequest
            {
                SearchPattern = pattern,
                UsedTokens = Element.Tokens.ToList(),
                CountPerTokenType = TokensPerTypeCount,
                CancellationToken = cancellation
            });

            if (lists != null)
                foreach (var list in lists)
                    result.AddRange(list);
        }

        return result;
    }
}
