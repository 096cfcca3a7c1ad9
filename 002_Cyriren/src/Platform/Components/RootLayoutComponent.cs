using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The application: its title, icon and theme, with the shown page and the modal page over it.
/// </summary>
internal class RootLayoutComponent : BaseContentComponent
{
    private readonly Application _application;

    public RootLayoutComponent(Application application) : base(GetViewId(application))
    {
        _application = application;
        AddContent(() => _application.Content);
        AddContent(() => _application.ModalPage);
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new RootLayoutState
        {
            Id = Id,
            Title = _application.Title,
            Icon = _application.Icon,
            Theme = new Theme(),
            Content = content,
        };
    }
}
