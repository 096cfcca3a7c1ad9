using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// A box with a caption above its grid; while the content is being initialized a loading
/// indicator is shown in place of the grid.
/// </summary>
internal class NamedBoxComponent : BaseContentComponent, IHidableComponent
{
    private readonly NamedBox _box;

    public NamedBoxComponent(NamedBox box) : base(GetViewId(box))
    {
        _box = box;

        var viewId = GetViewId(box);
        AddContent(new CaptionDecorator(viewId, box),
            new LoadingIndicatorComponent(viewId, box, DotsProgressVariant.ThreeDots),
            new LoadingGridComponent(box));
    }

    /// <summary>
    /// Visibility follows the box element itself.
    /// </summary>
    public bool Hidden => IsHiddenElement(_box);

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new BoxState
        {
            Id = Id,
            Content = content
        };
    }

    /// <summary>
    /// The grid of the box, hidden while the box is loading.
    /// </summary>
    private class LoadingGridComponent : GridComponent, IHidableComponent
    {
        private readonly NamedBox _box;

        public LoadingGridComponent(NamedBox box) : base(box)
        {
            _box = box;
        }

        public bool Hidden => _box.IsLoading;
    }
}
