using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

class BackApplicationBarButtonController : Controller<BackApplicationBarButton>
{
    private RootPage? _rootPage;
    private SandwichNavigationPage? _rootPageContent;

    protected override void Start()
    {
        // Tracks RootPage replacement, then the root page's Content, then that content's
        // navigation stack, each level resubscribing the next.
        Application.Current.PropertyChanged += OnApplicationRootPageChanged;
        SubscribeOnRootPageContentChanged();
        UpdateVisibility();
        Element.Hit += NavigateBack;
    }

    protected override void Finish()
    {
        UnsubscribeOnRootPageContentChanged();
        Application.Current.PropertyChanged -= OnApplicationRootPageChanged;
        base.Finish();
    }

    private void NavigateBack(object? _, EventArgs e)
    {
        // Going back needs a previous page, so a stack with fewer than two entries does nothing.
        if (_rootPageContent == null || _rootPageContent.NavigationStack.Count < 2)
        {
            return;
        }

        // Pops to the second-to-last entry, i.e. exactly one level back, once the closing pages
        // confirm.
        var (root, content) = (_rootPage!, _rootPageContent);
        _ = root.CloseConfirmation.RunAsync(root, () => PageCloseConfirmationCoordinator.ForBack(root),
            () => content.PopToPage(content.NavigationStack[^2]));
    }

    /// <summary>
    /// Reacts only to RootPage property changes; other application properties are ignored.
    /// </summary>
    private void OnApplicationRootPageChanged(object? _, PropertyChangedEventArgs e)
    {
        if (e.PropertyName != nameof(RootPage.Content))
        {
            return;
        }

        SubscribeOnRootPageContentChanged();
        UpdateVisibility();
    }

    private void SubscribeOnRootPageContentChanged()
    {
        UnsubscribeOnRootPageContentChanged();

        if (Application.Current.RootPage == null)
        {
            return;
        }

        _rootPage = Application.Current.RootPage;
        _rootPage.PropertyChanged += OnRootPageContentChanged;
        SubscribeRootPageContentNavigationStackChanged();
    }

    private void UnsubscribeOnRootPageContentChanged()
    {
        if (_rootPage == null)
        {
            return;
        }

        // The inner stack subscription hangs off _rootPage, so it is released before _rootPage
        // itself.
        UnsubscribeRootPageContentNavigationStackChanged();
        _rootPage.PropertyChanged -= OnRootPageContentChanged;
        _rootPage = null;
    }

    private void OnRootPageContentChanged(object? _, PropertyChangedEventArgs e)
    {
        if (e.PropertyName != nameof(RootPage.Content))
        {
            return;
        }

        SubscribeRootPageContentNavigationStackChanged();
        UpdateVisibility();
    }

    private void SubscribeRootPageContentNavigationStackChanged()
    {
        UnsubscribeRootPageContentNavigationStackChanged();

        if (_rootPage?.Content == null)
        {
            return;
        }

        _rootPageContent = _rootPage.Content;
        _rootPageContent.NavigationStack.BatchCollectionChanged += OnRootNavigationStackChanged;
    }

    private void UnsubscribeRootPageContentNavigationStackChanged()
    {
        if (_rootPageContent == null)
        {
            return;
        }

        _rootPageContent.NavigationStack.BatchCollectionChanged -= OnRootNavigationStackChanged;
        _rootPageContent = null;
    }

    private void OnRootNavigationStackChanged(object? _, BatchNotifyCollectionChangedEventArgs e)
    {
        UpdateVisibility();
    }

    private void UpdateVisibility()
    {
        // Hidden whenever back navigation would do nothing, matching the guard in NavigateBack.
        Element.HideIfTrueOrShow(_rootPageContent == null || _rootPageContent.NavigationStack.Count < 2,
            "empty navigation stack");
    }
}
