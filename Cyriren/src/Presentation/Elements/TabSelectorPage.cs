using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// A page whose header holds tabs; the page of the selected tab is shown as Content and its header
/// panels move into this page's header.
/// </summary>
public class TabSelectorPage : Page
{
    public TabSelectorPage()
    {
        Header.Parent = this;
        TabsPanel.Parent = this;
        EmptyContent.Parent = this;

        // Content follows the content of the tabs panel.
        TabsPanel.PropertyChanged += OnTabsPanelPropertyChanged;
    }

    internal PageHeaderPanel Header { get; } = new();

    public TabsPanel TabsPanel { get; } = new();

    internal EmptyView EmptyContent { get; } = new EmptyView();

    /// <summary>
    /// The page of the selected tab; null when the tab content is not a page or no tab is
    /// selected.
    /// </summary>
    public ContentPage Content => TabsPanel.Content as ContentPage;

    private void OnTabsPanelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(TabsPanel.Content))
        {
            FirePropertyChanged(nameof(Content));
        }
    }
}
