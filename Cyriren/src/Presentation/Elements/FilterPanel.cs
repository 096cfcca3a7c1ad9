/*
 * Container that opens and closes by showing or hiding under one fixed rule key, and starts closed
 * because the constructor calls Close. Enabled is a separate notified flag that Open and Close do
 * not touch.
 */
namespace Cyriren.Presentation.Elements;

internal sealed class FilterPanel : Container
{
    private const string OpenCloseRule = nameof(OpenCloseRule);

    private bool _enabled;

    internal FilterPanel()
    {
        Close();
    }

    public bool Enabled
    {
        get => _enabled;
        set
        {
            if (_enabled == value)
                return;

            _enabled = value;
            FirePropertyChanged(nameof(Enabled));
        }
    }

    private FilterPage _page;

    /// <summary>
    /// The filter page the panel shows, as its child.
    /// </summary>
    public FilterPage Page
    {
        get => _page;
        set
        {
            if (_page == value)
                return;

            // The old page is detached only while this panel is still its parent, so a page
            // already moved elsewhere keeps its new parent.
            if (_page?.Parent == this)
                _page.Parent = null;
            _page = value;
            if (_page != null)
                _page.Parent = this;
            FirePropertyChanged(nameof(Page));
        }
    }

    public void Open()
    {
        ShowAndEnable(OpenCloseRule);
    }

    public void Close()
    {
        Hide(OpenCloseRule);
    }
}
