using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// The search button opens and closes the page's enabled filter panel (search string or flex),
/// and is shown only while one of them is enabled.
/// </summary>
internal class SearchButtonController : Controller<SearchButton>
{
    static readonly string FILTER_ENABLED = nameof(FILTER_ENABLED);

    private ItemsPage Page => Element.Page;

    protected override void Start()
    {
        InvokeAndTrack(() => Page.SearchPanel.Enabled, UpdateVisibility);
        InvokeAndTrack(() => Page.FlexFilterPanel.Enabled, UpdateVisibility);

        InvokeAndTrack(() => Page.SearchPanel.Active, UpdatePushed);
        InvokeAndTrack(() => Page.FlexFilterPanel.Active, UpdatePushed);

        Track(() => Element.Pushed, UpdatePanelsActive);
    }

    private void UpdateVisibility()
    {
        Element.ShowIfTrueOrHide(Page.SearchPanel.Enabled || Page.FlexFilterPanel.Enabled, FILTER_ENABLED);
    }

    private void UpdatePushed()
    {
        Element.Pushed = Page.SearchPanel.Active || Page.FlexFilterPanel.Active;
    }

    private void UpdatePanelsActive()
    {
        // Only an enabled panel opens; both close when the button is released.
        if (Element.Pushed)
        {
            if (Page.FlexFilterPanel.Enabled)
                Page.FlexFilterPanel.Active = true;
            else if (Page.SearchPanel.Enabled)
                Page.SearchPanel.Active = true;
        }
        else
        {
            Page.SearchPanel.Active = false;
            Page.FlexFilterPanel.Active = false;
        }
    }
}
