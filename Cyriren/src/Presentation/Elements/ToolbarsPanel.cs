/*
 * A container whose children are its toolbars, and which also tracks the page a toolbar button
 * opened. Closing pops the sandwich navigation back to the page below that root page, clears it,
 * and marks every navigation panel button selected.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

internal class ToolbarsPanel : Container
{
    public ObservableCollection<Toolbar> Toolbars { get; } =
        new ObservableCollection<Toolbar>();

    public ToolbarsPanel()
    {
        AttachChildrenCollection(Toolbars);
    }

    private Page _toolbarButtonRootPage;

    public Page ToolbarButtonRootPage
    {
        get => _toolbarButtonRootPage;

        set
        {
            // Skipping equal values avoids raising change notifications when nothing changed.
            if (_toolbarButtonRootPage == value)
                return;

            _toolbarButtonRootPage = value;
            FirePropertyChanged(nameof(ToolbarButtonRootPage));
        }
    }

    public void CloseToolbarRootPage()
    {
        if (ToolbarButtonRootPage?.Parent is not SandwichNavigationPage sandwich)
            return;

        var index = sandwich.NavigationStack.IndexOf(ToolbarButtonRootPage);
        // A root page at the bottom of the stack has nothing below it, so it stays open and set.
        if (index == 0)
            return;

        sandwich.PopToPage(sandwich.NavigationStack[index - 1]);
        ToolbarButtonRootPage = null;

        foreach (var navigationButton in Application.Current.RootPage.NavigationPanel.NavigationButtons)
            navigationButton.Selected = true;
    }
}
