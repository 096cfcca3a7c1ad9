/*
 * Shows empty-state text styled by where the element sits. GetVariant picks the typography
 * variant, and BuildViewState adds centering and a top margin to match. Inside the left page of a
 * navigation page it uses Empty2 with 60px. In an items view whose parent is not a list page it
 * uses Body with no extra style. Anywhere else it uses Empty1 with 100px. Break-spaces keeps the
 * line breaks in the text.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

class EmptyViewComponent : BaseElementComponent<EmptyView>
{
    static Style _style = new Style("white-space", "break-spaces");
    static Style _center = new Style("text-align", "center");
    static Style _marginTop60 = new Style("margin-top", "60px");
    static Style _marginTop100 = new Style("margin-top", "100px");

    public EmptyViewComponent(EmptyView emptyView) : base(emptyView)
    {
        Decorate(() => _style);
    }

    protected override IViewState BuildViewState()
    {
        var variant = this.GetVariant();

        if(variant == TypographyVariant.Empty1)
        {
            Decorate(() => _marginTop100);
            Decorate(() => _center);
        }
        else if(variant == TypographyVariant.Empty2)
        {
            Decorate(() => _marginTop60);
            Decorate(() => _center);
        }

        return new TypographyState()
        {
            Id = Id,
            Text = Element.Text,
            Variant = variant,
            ColorVariant = TypographyColorVariant.Default,
        };
    }

    TypographyVariant GetVariant()
    {
        bool isInListView = false;

        if (Element.Parent is ItemsView listView)
        {
            // An items view placed directly under a list page does not count, so that case falls
            // through to Empty1.
            isInListView = listView.Parent is not ListPage;
        }

        var cyrirenNavigationPage = Element.FindParent<CyrirenNavigationPage>();
        var sandwitchNavigationPage = Element.FindParent<SandwichNavigationPage>();

        // Being inside the left page of an Cyriren navigation page takes priority over the list
        // check.
        if(cyrirenNavigationPage != null && 
            sandwitchNavigationPage != null && 
            cyrirenNavigationPage.LeftPage == sandwitchNavigationPage)
        {
            return TypographyVariant.Empty2;
        }

        if (isInListView)
        {
            return TypographyVariant.Body;
        }

        return TypographyVariant.Empty1;
    }
}
