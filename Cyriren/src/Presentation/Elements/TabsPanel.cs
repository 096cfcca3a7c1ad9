namespace Cyriren.Presentation.Elements;

/// <summary>
/// Panel of tabs; the content of the selected tab is shown as Content. The controller builds the
/// content when the selection changes, after the switching animation has ended.
/// </summary>
public class TabsPanel : Container
{
    private Tab _selectedTab;
    private Element _content;
    private bool _animation;
    private bool _cacheTabContent;

    public TabsPanel()
    {
        AttachChildrenCollection(Tabs);
    }

    public BatchObservableCollection<Tab> Tabs { get; } = new();

    /// <summary>
    /// Setting the selected tab also changes SelectedTabIndex.
    /// </summary>
    public Tab SelectedTab
    {
        get => _selectedTab;
        set
        {
            if (SetProperty(ref _selectedTab, value))
            {
                FirePropertyChanged(nameof(SelectedTabIndex));
            }
        }
    }

    /// <summary>
    /// Index of the selected tab in Tabs; null when no tab is selected.
    /// </summary>
    public int? SelectedTabIndex
    {
        get
        {
            if (_selectedTab == null)
                return null;

            int index = Tabs.IndexOf(_selectedTab);
            return index < 0 ? null : index;
        }
    }

    /// <summary>
    /// Content of the selected tab; it becomes a child of the panel, and the previous content
    /// leaves it.
    /// </summary>
    public Element Content
    {
        get => _content;
        internal set
        {
            if (_content == value)
                return;

            if (_content != null && _content.Parent == this)
            {
                _content.Parent = null;
            }

            _content = value;

            if (_content != null)
            {
                _content.Parent = this;
            }

            FirePropertyChanged(nameof(Content));
        }
    }

    /// <summary>
    /// True while the tabs view plays the switching animation.
    /// </summary>
    internal bool Animation
    {
        get => _animation;
        set => SetProperty(ref _animation, value);
    }

    /// <summary>
    /// When true, a tab creates its content once and shows the same content every time it is
    /// selected again.
    /// </summary>
    public bool CacheTabContent
    {
        get => _cacheTabContent;
        set => SetProperty(ref _cacheTabContent, value);
    }
}
