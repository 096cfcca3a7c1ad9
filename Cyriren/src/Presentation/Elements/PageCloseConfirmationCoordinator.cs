/*
 * Asks the user once before pages close and performs the closing transition only if the answer is
 * yes and navigation did not change meanwhile. RunAsync collects opened pages from a caller-given
 * root set, descending into navigation stacks and tab selectors, and merges their distinct
 * messages into one prompt. After awaiting the confirm callback it collects again and compares. A
 * NavigationChangeWatch, created before collection, flags stack, tab or root parent changes during
 * the wait. The static For helpers and RightPagesAfter build the root sets for different closing
 * actions, and only one run per coordinator may be in flight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Specialized;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Координирует закрытие страниц: единое подтверждение, проверку изменений навигации
/// и выполнение перехода только после положительного ответа.
/// </summary>
internal sealed class PageCloseConfirmationCoordinator
{
    private readonly Func<string, Task<bool>> _confirm;
    /// <summary>
    /// 1 while a run is in progress, 0 otherwise; a second request made while a prompt is open
    /// returns false instead of opening another prompt.
    /// </summary>
    private int _pending;

    public PageCloseConfirmationCoordinator(Func<string, Task<bool>> confirm)
    {
        _confirm = confirm;
    }

    // Ответ нельзя трактовать как разрешение на разрушительное действие, если пользователь
    // успел изменить структуру навигации.
    internal async Task<bool> RunAsync(RootPage root, Func<IEnumerable<Page>> closingPages, Action transition)
    {
        // The watch exists before the first collection, so changes made while the prompt is open
        // are caught; disposing it removes all its handlers.
        using var changes = new NavigationChangeWatch(root);
        return await RunAsync(changes, closingPages, transition);
    }

    internal async Task<bool> RunAsync(
        NavigationChangeWatch changes,
        Func<IEnumerable<Page>> closingPages,
        Action? transition = null)
    {
        // If another run holds the flag, this call returns false without calling closingPages or
        // transition.
        if (Interlocked.CompareExchange(ref _pending, 1, 0) != 0)
        {
            return false;
        }

        try
        {
            var pages = Collect(closingPages());
            var messages = new List<string>();
            var uniqueMessages = new HashSet<string>(StringComparer.Ordinal);
            foreach (var page in pages)
            {
                // A page without a delegate counts as not requiring confirmation.
                var confirmation = page.GetCloseConfirmationMessageDelegate?.Invoke() ?? PageCloseConfirmation.NotRequired;
                if (!confirmation.IsRequired)
                {
                    continue;
                }

                var message = confirmation.Message!;
                // Duplicate texts, compared ordinally, are shown once in order of first
                // appearance; pages saying "Unsaved", "Draft", "Unsaved" give the prompt
                // "Unsaved\n\nDraft".
                if (uniqueMessages.Add(message))
                {
                    messages.Add(message);
                }
            }

            // When no page requires confirmation, no prompt is shown and the flow goes straight to
            // the recheck.
            if (messages.Count > 0 && !await _confirm(string.Join("\n\n", messages)))
            {
                return false;
            }

            // Повторная проверка закрывает путь ожидания: нельзя собрать список страниц на
            // одном состоянии, а закрыть другой набор на следующем.
            if (changes.Changed || !pages.SequenceEqual(Collect(closingPages())))
            {
                return false;
            }

            // Invoked only after both the answer and the recheck pass; a null transition still
            // returns true.
            transition?.Invoke();
            return true;
        }
        finally
        {
            // Released in finally, so an exception from closingPages, a page delegate or confirm
            // does not leave the coordinator locked.
            Volatile.Write(ref _pending, 0);
        }
    }

    /// <summary>
    /// Without a RootPage ancestor there is nothing to confirm and the transition runs at once.
    /// Otherwise the root's coordinator handles every page to the right of the source's sandwich
    /// page, and the wrapped transition runs only if source still belongs to the same root.
    /// </summary>
    internal static Task RunForRightPagesAsync(Element source, Action transition)
    {
        var root = source.FindParent<RootPage>();
        if (root == null)
        {
            transition();
            return Task.CompletedTask;
        }

        return root.CloseConfirmation.RunAsync(root, () => RightPagesAfter(source), () =>
        {
            if (source.FindParent<RootPage>() == root)
            {
                transition();
            }
        });
    }

    /// <summary>
    /// Returns the pages after the sandwich containing source in its parent stack. The result is
    /// empty if source has no sandwich, the sandwich's parent is not a CyrirenNavigationPage, or
    /// the sandwich is not in that stack. For example, a stack [A, S, B, C] with source inside S
    /// yields B and C.
    /// </summary>
    private static IEnumerable<Page> RightPagesAfter(Element source)
    {
        var sandwich = source.FindParent<SandwichNavigationPage>();
        if (sandwich?.Parent is not CyrirenNavigationPage navigation)
        {
            return Array.Empty<Page>();
        }

        var index = navigation.NavigationStack.IndexOf(sandwich);
        return index < 0 ? Array.Empty<Page>() : navigation.NavigationStack.Skip(index + 1);
    }

    internal static IEnumerable<Page> ForMainNavigation(RootPage root)
    {
        return root.Content.NavigationStack;
    }

    /// <summary>
    /// Only the top page, and only when another page remains beneath it; [A, B, C] yields C, and a
    /// single-page stack yields nothing.
    /// </summary>
    internal static IEnumerable<Page> ForBack(RootPage root)
    {
        return root.Content.NavigationStack.Count > 1
            ? [root.Content.NavigationStack[^1]]
            : Array.Empty<Page>();
    }

    /// <summary>
    /// Pages from topPage upward in the sandwich's own stack, plus every page after the sandwich in
    /// the outer stack; if topPage is not in the sandwich, nothing closes. A sandwich stack [P, Q,
    /// R] with topPage Q and outer stack [S, X] gives Q, R, X.
    /// </summary>
    internal static IEnumerable<Page> ForClose(
        CyrirenNavigationPage navigation,
        SandwichNavigationPage sandwich,
        Page topPage)
    {
        var localIndex = sandwich.NavigationStack.IndexOf(topPage);
        if (localIndex < 0)
        {
            return Array.Empty<Page>();
        }

        var result = sandwich.NavigationStack.Skip(localIndex).ToList();
        var index = navigation.NavigationStack.IndexOf(sandwich);
        if (index >= 0)
        {
            result.AddRange(navigation.NavigationStack.Skip(index + 1));
        }

        return result;
    }

    /// <summary>
    /// The panel's current content page, plus the pages to the right of the enclosing tab selector
    /// when this panel is that selector's own TabsPanel.
    /// </summary>
    internal static IEnumerable<Page> ForTab(TabsPanel panel)
    {
        var result = new List<Page>();
        if (panel.Content is Page activePage)
        {
            result.Add(activePage);
        }

        var tabSelector = panel.FindParent<TabSelectorPage>();
        if (tabSelector != null && ReferenceEquals(tabSelector.TabsPanel, panel))
        {
            result.AddRange(RightPagesAfter(tabSelector));
        }

        return result;
    }

    /// <summary>
    /// Flattens the roots depth-first, keeping each opened page once in visiting order; the recheck
    /// compares exactly this order with SequenceEqual.
    /// </summary>
    private static IReadOnlyList<Page> Collect(IEnumerable<Page> roots)
    {
        var result = new List<Page>();
        var seen = new HashSet<Page>();

        // Один набор определяет и вопрос пользователю, и операцию закрытия.
        foreach (var root in roots)
        {
            Visit(root, result, seen);
        }

        return result;
    }

    private static void Visit(Page page, List<Page> result, HashSet<Page> seen)
    {
        // Closed pages are skipped, but their children are still visited, so an opened page nested
        // under a closed container is collected.
        if (page.IsOpened && seen.Add(page))
        {
            result.Add(page);
        }

        if (page is BaseNavigationPage navigation)
        {
            foreach (var child in navigation.NavigationStack)
            {
                Visit(child, result, seen);
            }
        }
        else if (page is TabSelectorPage tabSelector && tabSelector.Content != null)
        {
            Visit(tabSelector.Content, result, seen);
        }
    }

    /// <summary>
    /// Subscribes to the root's property changes and, recursively through Children, to every
    /// navigation stack and tabs panel present at construction; subscriptions are taken only then.
    /// </summary>
    internal sealed class NavigationChangeWatch : IDisposable
    {
        internal bool Changed { get; private set; }
        private readonly RootPage _root;
        private readonly List<BaseNavigationPage> _navigations = new();
        private readonly List<TabsPanel> _tabs = new();
        internal NavigationChangeWatch(RootPage root)
        {
            _root = root;
            _root.PropertyChanged += OnRootChanged;
            Add(root.Content);
        }

        private void Add(Element element)
        {
            if (element is BaseNavigationPage navigation)
            {
                _navigations.Add(navigation);
                navigation.NavigationStack.CollectionChanged += OnStackChanged;
            }
            if (element is TabsPanel panel)
            {
                _tabs.Add(panel);
                panel.PropertyChanged += OnTabsChanged;
            }

            foreach (var child in element.Children)
            {
                Add(child);
            }
        }

        private void OnRootChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only a change of the root's Parent counts; other root properties are ignored.
            if (e.PropertyName == nameof(Element.Parent))
            {
                Changed = true;
            }
        }

        private void OnStackChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Любая операция со стеком, а не только ожидаемый Pop/Push, делает старый список
            // закрытия недействительным.
            Changed = true;
        }

        private void OnTabsChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Changed only goes from false to true; no handler resets it.
            if (e.PropertyName is nameof(TabsPanel.SelectedTab) or nameof(TabsPanel.Content))
            {
                Changed = true;
            }
        }

        /// <summary>
        /// Removes exactly the handlers added during construction, using the lists filled by Add.
        /// </summary>
        public void Dispose()
        {
            _root.PropertyChanged -= OnRootChanged;
            foreach (var navigation in _navigations)
            {
                navigation.NavigationStack.CollectionChanged -= OnStackChanged;
            }
            foreach (var panel in _tabs)
            {
                panel.PropertyChanged -= OnTabsChanged;
            }
        }
    }
}
