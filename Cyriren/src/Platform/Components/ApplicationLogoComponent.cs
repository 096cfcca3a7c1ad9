using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The application's logo as an image item of the top bar or of the side navigation, which shows
/// its collapsed and expanded images. It is in the side navigation when it targets the side and
/// the navigation panel is shown, else in the top bar; with no image it is hidden.
/// </summary>
internal class ApplicationLogoComponent(ViewId ownerId, bool inNavigation)
	: BaseComponent(IdEncoders.ImageNavigationItem.Encode(ownerId)), IHidableComponent
{
	private static ApplicationLogo Logo => Application.Current.Logo;

	private static bool ShownInNavigation => Logo.NavigationTarget == NavigationLogoTarget.Side
		&& Application.Current.RootPage?.NavigationPanel is { } panel && panel.IsVisible();

	public bool Hidden => ShownInNavigation != inNavigation
		|| (Logo.ExpandedNavigationBarImageSource ?? Logo.CollapsedNavigationBarImageSource) == null;

	protected override IViewState BuildViewState() => inNavigation
		? new NavigationImageItemState
		{
			Id = Id,
			ClosedSrc = Logo.CollapsedNavigationBarImageSource.ToHtmlImageSource(),
			OpenedSrc = Logo.ExpandedNavigationBarImageSource.ToHtmlImageSource()
		}
		: new TopBarImageItemState
		{
			Id = Id,
			Src = (Logo.ExpandedNavigationBarImageSource ?? Logo.CollapsedNavigationBarImageSource).ToHtmlImageSource()
		};
}
