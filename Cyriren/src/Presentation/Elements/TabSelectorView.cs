using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Tabs with the content of the selected tab below them.
/// </summary>
public class TabSelectorView : Control
{
    public TabSelectorView()
    {
        TabsPanel.Parent = this;
        EmptyContent.Parent = this;

        // Content follows the content of the tabs panel.
        TabsPanel.PropertyChanged += OnTabsPanelPropertyChanged;
    }

    internal override bool IsContainer => true;

    public TabsPanel TabsPanel { get; } = new();

    internal EmptyView EmptyContent { get; } = new EmptyView();

    public Element Content => TabsPanel.Content;

    private void OnTabsPanelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(TabsPanel.Content))
        {
            FirePropertyChanged(nameof(Content));
        }
    }
}
