/*
 * Exposes a tree page's search and filter panels to callers. SearchPattern keeps no value here and
 * reads and writes the page's own pattern. UseSimpleSearchPanel creates an options object seeded
 * from the panel's current placeholder, a minimum length of 1 and a 300 ms delay. It lets the
 * caller change those values, then copies all of them onto the search panel and enables it.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class TreeViewPageFiltering<MODEL> : BaseNotifyPropertyChanged
{
    private readonly TreePage<MODEL> _page;

    internal TreeViewPageFiltering(TreePage<MODEL> page)
    {
        _page = page;
    }

    public string SearchPattern
    {
        get => _page.SearchPattern;
        set => _page.SearchPattern = value;
    }

    /// <summary>
    /// If setup is null, Setup still runs and applies the defaults.
    /// </summary>
    public void UseSimpleSearchPanel(Action<SetupSearchPanelFilterOptions> setup)
    {
        var setupOptions = new SetupSearchPanelFilterOptions(this);
        setup?.Invoke(setupOptions);
        setupOptions.Setup();
    }

    public void UseSimpleSearchPanel()
    {
        UseSimpleSearchPanel(_ => { });
    }

    public void ShowFilterPanel()
    {
        _page.SearchPanel.Active = true;
    }

    /// <summary>
    /// Hiding also turns off the flex filter panel, while ShowFilterPanel turns on only the search
    /// panel.
    /// </summary>
    public void HideFilterPanel()
    {
        _page.SearchPanel.Active = false;
        _page.FlexFilterPanel.Active = false;
    }


    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class SetupSearchPanelFilterOptions
    {
        private readonly TreeViewPageFiltering<MODEL> _filtering;

        private TreePage Page => _filtering._page;

        internal SetupSearchPanelFilterOptions(TreeViewPageFiltering<MODEL> filtering)
        {
            _filtering = filtering;
            // The placeholder is seeded from the panel, so a caller who leaves it alone keeps the
            // existing text.
            InputPlaceholder = Page.SearchPanel.PatternInput.Placeholder;
            MinPatternLength = 1;
            SearchDelay = TimeSpan.FromMilliseconds(300);
        }

        public TimeSpan SearchDelay { get; set; }
        public string InputPlaceholder { get; set; }
        public int MinPatternLength { get; set; }
        /// <summary>
        /// Left unset, this is the default value of SearchStartMode.
        /// </summary>
        public SearchStartMode SearchStartMode { get; set; }

        internal void Setup()
        {
            Page.SearchPanel.SearchDelay = SearchDelay;
            Page.SearchPanel.SearchStartMode = SearchStartMode;
            Page.SearchPanel.MinSearchPatternLength = MinPatternLength;
            Page.SearchPanel.PatternInput.Placeholder = InputPlaceholder;
            // The panel is enabled only after every setting has been copied onto it.
            Page.SearchPanel.Enabled = true;
        }
    }
}
