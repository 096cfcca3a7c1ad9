using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Title of a content page; hidden while the page has no title.
/// </summary>
internal class PageTitleComponent : BaseComponent, IHidableComponent
{
    private readonly ContentPage _page;

    public PageTitleComponent(ContentPage page) : base(IdEncoders.PageTitle.Encode(GetViewId(page)))
    {
        _page = page;
    }

    public bool Hidden => _page.Title.IsNullOrWhiteSpace();

    protected override IViewState BuildViewState()
    {
        return new TypographyState
        {
            Id = Id,
            Variant = TypographyVariant.Heading,
            Text = _page.Title
        };
    }
}
