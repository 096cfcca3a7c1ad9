using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

class CalendarNavigationControlController : Controller<CalendarNavigator>
{
    private Page? _currentChildPage;

    protected override void Start()
    {
        // Removing the page factory clears the selection, because no page can be opened for it.
        InvokeAndTrack(() => Element.CreatePageDelegate, CancelSelectionIfNeeded);
        InvokeAndTrack(() => Element.SelectedDate, Navigate);
    }

    protected override void Finish()
    {
        if (_currentChildPage != null)
        {
            _currentChildPage.Closed -= OnChildPageDisappeared;
            _currentChildPage = null;
        }

        base.Finish();
    }

    private void CancelSelectionIfNeeded()
    {
        if (Element.CreatePageDelegate == null)
        {
            Element.SelectedDate = null;
        }
    }

    /// <summary>
    /// Each date change drops the previous child page's subscription before opening a new page or
    /// clearing.
    /// </summary>
    private void Navigate()
    {
        if (_currentChildPage != null)
        {
            _currentChildPage.Closed -= OnChildPageDisappeared;
            _currentChildPage = null;
        }

        var contentPage = Element.FindParent<ContentPage>();

        if (contentPage == null)
        {
            // Outside a content page nothing can be shown, so the selection is cleared.
            Element.SelectedDate = null;
            return;
        }

        if (Element.CreatePageDelegate == null || Element.SelectedDate == null)
        {
            // With no date or no factory, the horizontal stack is reset.
            contentPage.Navigation.MakeLastOnHorizontalStack();
            Element.SelectedDate = null;
            return;
        }

        _currentChildPage = Element.CreatePageDelegate(Element.SelectedDate.Value);
        _currentChildPage.Closed += OnChildPageDisappeared;
        contentPage.Navigation.ShowPage(_currentChildPage);
    }

    private void OnChildPageDisappeared(object? sender, EventArgs e)
    {
        if (sender is not Page page)
        {
            return;
        }

        // Closing the page clears the date, so the calendar selection follows the page's lifetime.
        page.Closed -= OnChildPageDisappeared;

        if (page == _currentChildPage)
        {
            _currentChildPage = null;
        }

        Element.SelectedDate = null;
    }
}
