/*
 * Shows a SearchTokenSelector only while it has tokens. A selection in its ItemsView adds a cloned
 * token to the enclosing FlexFilterPanel, and then the selection is reset so the same item can be
 * picked again.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// A <see cref="SearchTokenSelector"/> element controller.
/// </summary>
[Controller<SearchTokenSelector>]
internal class TokenSelectorController : Controller<SearchTokenSelector>
{
    /// <inheritdoc />
    protected override void Start()
    {
        Track((object)Element.Tokens as IBatchNotifyCollectionChanged, (_) => 
        {
            RefreshTokens();
        });

        Track(() => Element.ItemsView.SelectedItemIndex, AddTokenAndClearSelection);

        RefreshTokens();
    }

    private void AddTokenAndClearSelection()
    {
        // Resetting the index below triggers this tracker again; this guard ends that second call.
        if (Element.ItemsView.SelectedItemIndex == null)
        {
            return;
        }

        var token = Element.ItemsView.SelectedItemModel as Token;
        var tokenPanel = Element.FindParent<FlexFilterPanel>();

        if (tokenPanel != null && token != null)
        {
            // A clone is added, so the panel holds its own token instance.
            tokenPanel.AddToken(token.Clone());
        }

        Element.ItemsView.SelectedItemIndex = null;
    }

    private void RefreshTokens()
    {
        // Hides the element when there are no tokens and shows it otherwise.
        Element.HideIfTrueOrShow(Element.Tokens.Count == 0, "tokens count"); 
    }
}
