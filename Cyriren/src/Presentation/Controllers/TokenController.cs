/*
 * Handles hits on a Token inside a FlexFilterPanel. A plain hit flips Inverse and rebuilds the
 * page's filter model; a close hit removes the token. Handlers attach in Start and detach in
 * Finish, and each one does nothing when no FlexFilterPanel parent is found.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// A <see cref="Token"/> element controller.
/// </summary>
[Controller<Token>]
internal class TokenController : Controller<Token>
{
    /// <inheritdoc />
    protected override void Start()
    {
        Element.Hit += OnTokenClicked;
        Element.CloseButtonHit += OnCloseButtonClicked;
    }

    /// <inheritdoc />
    protected override void Finish()
    {
        Element.Hit -= OnTokenClicked;
        Element.CloseButtonHit -= OnCloseButtonClicked;

        base.Finish();
    }

    private void OnRemoveButtonClicked(object? sender, EventArgs e)
    {
        var tokenPanel = Element.FindParent<FlexFilterPanel>();

        if (tokenPanel != null)
        {
            tokenPanel.RemoveToken(Element);

            Element.Finish();
        }
    }

    private void OnTokenClicked(object? sender, EventArgs e)
    {
        var tokenPanel = Element.FindParent<FlexFilterPanel>();

        if (tokenPanel == null)
        {
            return;
        }

        // The event sender is cast to Token, so these handlers expect to be raised by a Token.
        Token token = (Token)sender!;

        token.Inverse = !token.Inverse;

        // If BuildFilterModelDelegate is null, FilterModel is set to null.
        tokenPanel.Page.FilterModel = tokenPanel.BuildFilterModelDelegate?.Invoke();
    }

    private void OnCloseButtonClicked(object? sender, EventArgs e)
    {
        var tokenPanel = Element.FindParent<FlexFilterPanel>();

        if (tokenPanel == null)
        {
            return;
        }

        Token token = (Token)sender!;

        // The token is not removed while the panel's input still holds text.
        if (!tokenPanel.TokenInput.Text.IsNullOrEmpty())
        {
            return;
        }

        tokenPanel.RemoveToken(token);
    }
}
