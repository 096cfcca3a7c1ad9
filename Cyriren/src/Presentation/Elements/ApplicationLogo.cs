namespace Cyriren.Presentation.Elements;

/// <summary>
/// Logo of the application in the navigation bar: one image for the collapsed bar, one for the
/// expanded bar, and where the logo is shown.
/// </summary>
public sealed class ApplicationLogo : Element
{
    private ImageSource _collapsedNavigationBarImageSource;
    private ImageSource _expandedNavigationBarImageSource;
    private NavigationLogoTarget _navigationTarget;

    public ApplicationLogo()
    {
    }

    public ImageSource CollapsedNavigationBarImageSource
    {
        get => _collapsedNavigationBarImageSource;
        set => SetProperty(ref _collapsedNavigationBarImageSource, value);
    }

    public ImageSource ExpandedNavigationBarImageSource
    {
        get => _expandedNavigationBarImageSource;
        set => SetProperty(ref _expandedNavigationBarImageSource, value);
    }

    public NavigationLogoTarget NavigationTarget
    {
        get => _navigationTarget;
        set => SetProperty(ref _navigationTarget, value);
    }
}
