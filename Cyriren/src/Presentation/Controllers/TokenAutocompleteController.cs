/*
 * Groups the data source's tokens by type name into TokensCollectionView lists in the search
 * panel, and rebuilds the groups on each batch change of the tokens. Existing groups, and token
 * instances equal to new ones, are reused. Each group's Items view is subscribed, and those views
 * are recorded in _itemsViews. Picking a token in one list clears the selection in the other lists
 * and commits a clone.
 */
using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

using TokenCollection = BatchObservableCollection<Token>;

/// <summary>
/// A <see cref="SearchTokenAutocomplete"/> element controller.
/// </summary>
[Controller<SearchTokenAutocomplete>]
internal sealed class TokenAutocompleteController : Controller<SearchTokenAutocomplete>
{
    private sealed class TokenItem : Item<Token>
    {
        /// <summary>
        /// Each token is shown as a body-style label limited to two lines.
        /// </summary>
        public Label Text { get; } = new Label() { Style = TextStyle.Body, Lines = 2 };

        public TokenItem(Token model) : base(model)
        {
            Layout = Text;
        }

        protected override void Setup()
        {
            Text.Text = Model.Text;
        }
    }

    /// <inheritdoc />
    protected override void Start()
    {
        Track((IBatchNotifyCollectionChanged)Element.DataSource.Tokens, (_) =>
        {
            UpdateTokensLists();
        });

        UpdateTokensLists();
    }

    /// <inheritdoc />
    protected override void Finish()
    {
        Element.SearchPanel.TokensSearchResult.Clear();
        // The results were just cleared, so this call only removes the old handlers and adds none.
        UpdateSubscribtions();

        base.Finish();
    }

    private void UpdateSubscribtions()
    {
        foreach (var tokensCollectiveView in _itemsViews)
        {
            // Unsubscribes the views recorded earlier rather than the current results, which may
            // already have been replaced.
            tokensCollectiveView.Items.PropertyChanged -= OnItemsPropertyChanged;
        }

        _itemsViews.Clear();

        foreach (var tokensCollective in Element.SearchPanel.TokensSearchResult)
        {
            tokensCollective.Items.PropertyChanged += OnItemsPropertyChanged;
            _itemsViews.Add(tokensCollective);
        }
    }

    private void OnItemsPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (sender is ItemsView itemsView)
        {
            if (e.PropertyName == nameof(ItemsView.SelectedItemModel))
            {
                // Clearing the other lists raises SelectedItemModel changes on them as well. This
                // null check makes those re-entrant calls do nothing.
                if (itemsView.SelectedItem != null)
                {
                    Token token = (Token)itemsView.SelectedItemModel!;

                    foreach (var tokensCollection in Element.SearchPanel.TokensSearchResult)
                    {
                        if (tokensCollection.Items != itemsView)
                        {
                            tokensCollection.Items.SelectedItem = null;
                        }
                    }

                    // Commits a clone, so the receiver gets an instance separate from the one
                    // shown in the list.
                    Element.CommitDelegate?.Invoke(token.Clone());
                }
            }
        }
    }

    private void UpdateTokensLists()
    {
        TokenCollection tokens = Element.DataSource.Tokens;

        // Type names are kept in order of first appearance. Example: tokens of types X, Y, X give
        // groups [X, Y].
        List<string> types = new();

        tokens.ForEach(x =>
        {
            if (!types.Contains(x.Type.Name))
            {
                types.Add(x.Type.Name);
            }
        });

        List<TokensCollectionView> viewsList = new();

        for (int i = 0; i < types.Count; i++)
        {
            string type = types[i];

            // Groups are matched by the type name of their tokens and reused, keeping their item
            // builder and views.
            TokensCollectionView? tokensCollection = Element.SearchPanel.TokensSearchResult.FirstOrDefault(x => x.Tokens.FirstOrDefault()?.Type.Name == type);

            // A group with no tokens cannot be matched above, so a new group is created in its
            // place.
            if (tokensCollection == null)
            {
                tokensCollection = new TokensCollectionView();

                // The item builder is registered only on new groups; reused groups keep the
                // builder they already have.
                tokensCollection.Items.RegisterItemBuilder<Token>(x =>
                    {
                        return new TokenItem(x);
                    });
            }

            // For each token of this type, an existing token that is equal is used instead of the
            // new instance, so unchanged tokens keep their identity through ReplaceBy.
            List<Token> newTokensList = tokens.Where(x => x.Type.Name == type).Select(x => tokensCollection.Tokens.FirstOrDefault(t => t.Equals(x)) ?? x).ToList();

            tokensCollection.Tokens.ReplaceBy(newTokensList);

            viewsList.Add(tokensCollection);
        }

        // Groups whose type no longer occurs are dropped from the results.
        Element.SearchPanel.TokensSearchResult.ReplaceBy(viewsList);

        // Resubscribes because the set of Items views may have changed.
        UpdateSubscribtions();
    }

    private readonly List<TokensCollectionView> _itemsViews = new();
}
