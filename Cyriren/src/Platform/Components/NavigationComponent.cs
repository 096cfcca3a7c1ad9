using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The navigation panel: the application's logo, when it is shown there, and its visible buttons,
/// in order.
/// </summary>
internal class NavigationComponent : BaseContentComponent, IHidableComponent
{
    private readonly NavigationPanel _panel;

    public NavigationComponent(NavigationPanel panel) : base(GetViewId(panel))
    {
        _panel = panel;
        AddContent(new ApplicationLogoComponent(Id, true));
        AddContent(() => _panel.NavigationButtons);
    }

    public bool Hidden => IsHiddenElement(_panel);

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new NavigationState { Id = Id, Content = content };
    }
}
