/*
 * Wraps the content supplied through the base content component in a surface state. Its id is the
 * given view id encoded with the page-surface encoder, not the raw id.
 */
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class SurfaceComponent : BaseContentComponent
{
    public SurfaceComponent(ViewId viewId) : base(IdEncoders.PageSurface.Encode(viewId))
    {
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new SurfaceState
        {
            Id = Id,
            Content =  content
        };
    }
}
