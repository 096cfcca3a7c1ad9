/*
 * Uses the empty view's placement rules, but for error text in the danger color. The variant comes
 * from the element's position, and BuildViewState decorates to match. Inside a navigation page's
 * left sandwich page the text is centered and 60px down. In an items view not placed directly on a
 * list page it is plain body text. Anywhere else it is centered and 100px down. White-space
 * break-spaces keeps the message's line breaks.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

class ErrorViewComponent : BaseElementComponent<ErrorView>
{
    static Style _style = new Style("white-space", "break-spaces");
    static Style _center = new Style("text-align", "center");
    static Style _marginTop60 = new Style("margin-top", "60px");
    static Style _marginTop100 = new Style("margin-top", "100px");

    public ErrorViewComponent(ErrorView errorView) : base(errorView)
    {
        Decorate(() => _style);
    }

    protected override IViewState BuildViewState()
    {
        var variant = this.GetVariant();

        if (variant == TypographyVariant.Empty1)
        {
            Decorate(() => _marginTop100);
            Decorate(() => _center);
        }
        else if (variant == TypographyVariant.Empty2)
        {
            Decorate(() => _marginTop60);
            Decorate(() => _center);
        }

        return new TypographyState()
        {
            Id = Id,
            Text = Element.Text,
            Variant = variant,
            ColorVariant = TypographyColorVariant.Danger,
        };
    }

    TypographyVariant GetVariant()
    {
        bool isInListView = false;

        if (Element.Parent is ItemsView listView)
        {
            isInListView = listView.Parent is not ListPage;
        }

        var cyrirenNavigationPage = Element.FindParent<CyrirenNavigationPage>();
        var sandwitchNavigationPage = Element.FindParent<SandwichNavigationPage>();

        // This check runs before the list check, so a message inside the left page gets Empty2
        // even when it also sits in an items view.
        if (cyrirenNavigationPage != null &&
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
