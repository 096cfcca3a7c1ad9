/*
 * Keeps each tab's Selected flag in a TabsPanel in line with the panel's SelectedTab, and shows
 * the selected tab's content. Start tracks the selected index and the Tabs collection, then
 * subscribes to every tab's PropertyChanged. The _tabs list records exactly which tabs hold that
 * subscription, so Finish and collection changes can unsubscribe them. A tab that sets its own
 * Selected to true becomes the panel's SelectedTab. A change of SelectedTabIndex reruns
 * UpdateContent, which resets the flags and swaps the content.
 */
using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// A <see cref="TabsPanel"/> element controller.
/// </summary>
[Controller<TabsPanel>]
internal sealed class TabsPanelController : Controller<TabsPanel>
{
    /// <inheritdoc />
    protected override void Start()
    {
        Track(() => Element.SelectedTabIndex, UpdateContent);
        Track(Element.Tabs, OnTabsCollectionChanged);

        // Aligns the flags with the current SelectedTab before any tracked change arrives.
        UpdateTabsSelected();

        foreach (Tab tab in Element.Tabs)
        {
            // Recorded so Finish unsubscribes these same instances even if Element.Tabs has
            // changed since.
            _tabs.Add(tab);
            tab.PropertyChanged += OnTabPropertyChaned;
        }
    }

    /// <inheritdoc />
    protected override void Finish()
    {
        foreach (Tab tab in _tabs)
        {
            tab.PropertyChanged -= OnTabPropertyChaned;
        }

        _tabs.Clear();

        base.Finish();
    }

    private void UpdateContent()
    {
        UpdateTabsSelected();

        // While an animation runs, the content swap waits until Animation turns false. The
        // SelectedTab is read at that moment, not when the swap was scheduled.
        if (Element.Animation)
        {
            // Declared as null first so the lambda can refer to itself and unsubscribe after it
            // runs once.
            PropertyChangedEventHandler? onAnimationCompleted = null;
            onAnimationCompleted = (obj, args) =>
                {
                    if (args.PropertyName == nameof(Element.Animation) && !Element.Animation)
                    {
                        Element.PropertyChanged -= onAnimationCompleted;

                        Element.Content = Element.SelectedTab?.CreateContent(Element.CacheTabContent);
                    }
                };

            Element.PropertyChanged += onAnimationCompleted;
        }
        else
        {
            Element.Content = Element.SelectedTab?.CreateContent(Element.CacheTabContent);
        }
    }

    private void UpdateTabsSelected()
    {
        foreach (var tab in Element.Tabs)
        {
            // Compares references. When SelectedTab is null, every flag becomes false.
            tab.Selected = (tab == Element.SelectedTab);
        }
    }
    private void OnTabPropertyChaned(object? sender, PropertyChangedEventArgs e)
    {
        if (sender is Tab tab)
        {
            // Only a change to true is acted on, so a deselected tab never clears SelectedTab by
            // itself.
            if (e.PropertyName == nameof(Tab.Selected) && tab.Selected)
            {
                Element.SelectedTab = tab;
            }
        }
    }

    private void OnTabsCollectionChanged(IReadOnlyList<CollectionChange> changes)
    {
        // Keeps the current selection only if that tab is still in the collection. Example: tabs A
        // and B with B selected; B is removed, so this yields null, B's flag is cleared, and A
        // (Tabs[0]) becomes selected.
        Tab? selectedTab = Element.Tabs.FirstOrDefault(x => x == Element.SelectedTab);

        foreach (var change in changes)
        {
            // A clear change carries no items, so the subscriptions are rebuilt from the current
            // Element.Tabs.
            if (change.Type == CollectionChangeType.Clear)
            {
                foreach (var tab in _tabs)
                {
                    tab.PropertyChanged -= OnTabPropertyChaned;
                }

                _tabs.Clear();

                foreach (Tab tab in Element.Tabs)
                {
                    // With no surviving selection, the first tab already flagged Selected wins.
                    // Every other tab has its flag forced to false.
                    if (selectedTab == null && tab.Selected)
                    {
                        selectedTab = tab;
                    }

                    if (selectedTab != tab)
                    {
                        tab.Selected = false;
                    }

                    tab.PropertyChanged += OnTabPropertyChaned;

                    _tabs.Add(tab);
                }
            }

            if (change.Type == CollectionChangeType.Insert)
            {
                var tab = change.Item as Tab;

                if (selectedTab == null && tab!.Selected)
                {
                    selectedTab = tab;
                }

                if (selectedTab != tab)
                {
                    tab!.Selected = false;
                }

                tab!.PropertyChanged += OnTabPropertyChaned;

                _tabs.Add(tab);
            }

            if (change.Type == CollectionChangeType.Remove)
            {
                var tab = change.Item as Tab;

                tab!.PropertyChanged -= OnTabPropertyChaned;

                // Cleared so that the tab cannot claim the selection if it is inserted again
                // later.
                tab.Selected = false;

                _tabs.Remove(tab);
            }
        }

        // If no tab is selected and the collection is empty, SelectedTab is left unchanged.
        if (selectedTab != null)
        {
            Element.SelectedTab = selectedTab;
        }
        else if (Element.Tabs.Count > 0)
        {
            Element.SelectedTab = Element.Tabs[0];
        }
    }

    private readonly List<Tab> _tabs = new List<Tab>();
}
