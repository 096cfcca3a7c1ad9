using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// Shows the search panel while it is enabled and active and passes the typed pattern to the
/// page: after the search delay, once it is empty or at least the minimum length long.
/// </summary>
internal class SearchPanelController : Controller<SearchPanel>
{
    static readonly string PANEL_ACTIVE = nameof(PANEL_ACTIVE);

    /// <summary>
    /// Counts pattern changes, so a delayed search is dropped when a newer change came meanwhile.
    /// </summary>
    private int _changeIndex;

    protected override void Start()
    {
        InvokeAndTrack(() => Element.Enabled, UpdateVisibility);
        InvokeAndTrack(() => Element.Active, UpdateVisibility);
        Track(() => Element.Active, OnActiveChanged);
        Track(() => Element.PatternInput.Text, OnPatternChanged);

        Element.CloseButton.Click += OnCloseButtonClick;
    }

    protected override void Finish()
    {
        Element.CloseButton.Click -= OnCloseButtonClick;

        base.Finish();
    }

    private void UpdateVisibility()
    {
        Element.ShowIfTrueOrHide(Element.Enabled && Element.Active, PANEL_ACTIVE);
    }

    private void OnActiveChanged()
    {
        // Closing the panel drops the search.
        if (!Element.Active)
        {
            Element.PatternInput.Text = null;
            Element.Page.SearchPattern = null;
        }
    }

    private void OnCloseButtonClick(object? sender, EventArgs e)
    {
        Element.Active = false;
    }

    private async void OnPatternChanged()
    {
        // A search the user starts himself is not run on typing.
        if (Element.SearchStartMode == SearchStartMode.ControlledByUser)
            return;

        var changeIndex = ++_changeIndex;

        if (Element.SearchDelay > TimeSpan.Zero)
            await Task.Delay(Element.SearchDelay);

        // The controller may have finished during the delay.
        if (Element == null)
            return;

        if (changeIndex != _changeIndex || !Element.Active)
            return;

        var pattern = Element.PatternInput.Text ?? string.Empty;

        // Empty text resets the search; a shorter pattern than the minimum does nothing.
        if (pattern == string.Empty)
            Element.Page.SearchPattern = null;
        else if (pattern.Length >= Element.MinSearchPatternLength)
            Element.Page.SearchPattern = pattern;
    }
}
