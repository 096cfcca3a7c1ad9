using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

class BarButtonController : Controller<ApplicationBarButton>
{
    protected override void Start()
    {
        Element.Hit += DoAction;
    }

    protected override void Finish()
    {
        Element.Hit -= DoAction;

        base.Finish();
    }

    /// <summary>
    /// Precedence: AsyncActionDelegate, then ActionDelegate, then CreatePageDelegate; only the
    /// first that is set runs.
    /// </summary>
    private async void DoAction(object? _, EventArgs e)
    {
        var element = Element;

        // Ignores hits while an action is already running, so repeated clicks do not start it
        // twice.
        if (element.ActivityIndicator.InProgress || element.ActivityIndicator.Active)
        {
            return;
        }

        if (element.AsyncActionDelegate != null)
        {
            element.ActivityIndicator.StartLoad();

            try
            {
                await element.AsyncActionDelegate();
            }
            catch (Exception exc)
            {
                // In debug mode, and for exceptions already of this type, the original exception
                // propagates unchanged; otherwise it is wrapped.
                if (Application.Current.IsDebugMode || exc is InternalCyrirenException)
                {
                    throw;
                }

                throw new InternalCyrirenException(exc);
            }
            finally
            {
                // Runs on success and on failure, so the indicator never stays active.
                element.ActivityIndicator.StopLoad();
            }

            return;
        }

        if (element.ActionDelegate != null)
        {
            try
            {
                element.ActionDelegate();
            }
            catch (Exception exc)
            {
                if (Application.Current.IsDebugMode || exc is InternalCyrirenException)
                {
                    throw;
                }

                throw new InternalCyrirenException(exc);
            }

            return;
        }

        if (element.CreatePageDelegate != null)
        {
            var root = Application.Current.RootPage!;

            // A switch closes the pages shown, so it runs only once their closing is confirmed.
            await root.CloseConfirmation.RunAsync(root, () => PageCloseConfirmationCoordinator.ForMainNavigation(root), ShowPage);
        }

        void ShowPage()
        {
            var newContentPage = Element.CreatePageDelegate();

            // A null page is replaced by an empty placeholder titled with the button text.
            newContentPage ??= new EmptyPage
            {
                Title = Element.Text
            };

            var rootPage = Application.Current.RootPage!;

            // Returns to the first page of the stack before replacing the root content.
            if (rootPage.Content.NavigationStack.Count > 0)
            {
                rootPage.Content.PopToPage(rootPage.Content.NavigationStack[0]);
            }

            if (rootPage.Content.NavigationStack[0] is not CyrirenNavigationPage navigationPage)
            {
                return;
            }

            navigationPage.ReplaceRootPage(newContentPage);
            // Selection is exclusive across navigation-panel buttons and bar buttons.
            DeselectAllButtons();
            Element.Selected = true;
        }
    }

    private void DeselectAllButtons()
    {
        foreach (var button in Application.Current.RootPage!.NavigationPanel.NavigationButtons)
        {
            button.Selected = false;
        }

        foreach (var element in Application.Current.Bar.RightItems)
        {
            if (element is ApplicationBarButton button)
            {
                button.Selected = false;
            }
        }
    }
}
