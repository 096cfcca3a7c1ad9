using System.Collections.Generic;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

/// <summary>
/// Makes its content scrollable. The id is the view id passed through the Scroll encoder, which
/// is also how scroll events of the view are recognised.
/// </summary>
internal class ScrollDecorator : BaseContentComponent
{
    public ScrollDecorator(ViewId viewId) : base(IdEncoders.Scroll.Encode(viewId))
    {
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new ScrollLayoutState
        {
            Id = Id,
            Content = content
        };
    }
}
