/*
 * Builds the header of a content page: title or tabs on the left, a close button or a lone search
 * action on the right, and a content area below. The constructor picks these parts from the
 * header's parent page. The content is registered as a delegate, so which elements appear is
 * worked out again on each build. GetContent and GetRightContentViewId apply the same
 * actions-panel tests, so a non-null actions panel goes to exactly one of the two places.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

class ContentPageHeaderComponent : BaseContentComponent
{
    readonly PageHeaderPanel _header;
    readonly PageTitleComponent? _title;
    readonly ElementReference? _tabs;
    
    public ContentPageHeaderComponent(PageHeaderPanel header) : base(GetViewId(header))
    {
        _header = header;

        if (_header.Parent is ContentPage page)
        {
            _title = new PageTitleComponent(page);
            var subtitleComponent = new PageSubTitleLabelComponent(page);
            // The subtitle gets a 20px bottom margin only when some content below it is visible,
            // so no gap is left above empty space.
            subtitleComponent.Decorate(GetSubtitleStyle);

            AddContent(subtitleComponent);
        }

        if (_header.Parent is TabSelectorPage)
        {
            // Resolved through a delegate, so TabsPanel is read each time it is used rather than
            // once in the constructor.
            _tabs = new ElementReference(() => _header.TabsPanel);
        }


        AddContent(GetContent);
    }

    Style? GetSubtitleStyle()
    {
        // GetContent can yield null entries, and these count as not visible.
        if (GetContent().Any(x => x?.IsVisible() ?? false))
        {
            return new Style("margin-bottom", "20px");
        }

        return null;
    }
    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new ContentLayoutHeaderState
        {
            Id = Id,
            Title = GetTitleViewId(),
            RightContent = GetRightContentViewId(),
            Content = content.Count > 0 ? content : null
        };
    }

    ViewId? GetTitleViewId()
    {
        if (_title != null && !_title.Hidden)
        {
            return _title.Id;
        }

        if (_tabs != null)
        {
            return _tabs.Id;
        }

        return null;
    }

    ViewId? GetRightContentViewId()
    {
        if(_header.CloseButton.IsVisible())
        {
            return GetViewId(_header.CloseButton);
        }

        // The null check has to run first, because IsHeaderActionsPanelFitRight reads ActionsPanel
        // without guarding against null.
        if (!IsHeaderActionsPanelHidden() && IsHeaderActionsPanelFitRight())
        {
            return GetViewId(_header.ActionsPanel);
        }

        return null;
    }

    public override IEnumerable<BaseComponent> GetChildren()
    {
        foreach (var child in base.GetChildren())
            yield return child;


        // The title is not added as content, so it is yielded here to keep it among the children.
        if (_title != null)
            yield return _title;
    }

    IEnumerable<Element?> GetContent()
    {
        if(!IsHeaderActionsPanelHidden() && !IsHeaderActionsPanelFitRight())
            yield return _header.ActionsPanel;

        yield return _header.ActionFormPanel?.Form;
        yield return _header.ListExtraPanel;
    }

    bool IsHeaderActionsPanelFitRight()
    {
        return _header.CloseButton.IsHidden() &&
            _header.ActionsPanel.VisibleButtons.Count == 1 &&
            _header.ActionsPanel.VisibleButtons[0] is SearchButton;
    }

    bool IsHeaderActionsPanelHidden()
    {
        return _header.ActionsPanel == null;
    }

    class PageSubTitleLabelComponent : BaseComponent, IHidableComponent
    {
        ContentPage _page;

        public PageSubTitleLabelComponent(ContentPage page):base(IdEncoders.PageSubTitle.Encode(GetViewId(page)))
        {
            _page = page;
        }

        public bool Hidden => _page.Subtitle.IsNullOrWhiteSpace();

        protected override IViewState BuildViewState()
        {
            return new TypographyState
            {
                Id = Id,
                Variant = TypographyVariant.Body,
                ColorVariant = TypographyColorVariant.Secondary,
                Text = _page.Subtitle
            };
        }
    }
}
