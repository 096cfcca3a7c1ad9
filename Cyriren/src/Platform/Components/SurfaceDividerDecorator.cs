/*
 * Draws a divider for a host element that has no separator element of its own. The id is the
 * host's view id passed through the divider encoder, and the bounds are fixed from the separator
 * type at construction.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal sealed class SurfaceDividerDecorator : BaseComponent
{
    private Element _host;
    private SurfaceDividerContainerBounds? _containerBounds;

    /// <summary>
    /// The type defaults to Horizontal, which maps to null bounds; pass HorizontalShort to get All.
    /// </summary>
    public SurfaceDividerDecorator(Element host, SeparatorType type = SeparatorType.Horizontal)
        : base(IdEncoders.Divider.Encode(GetViewId(host)))
    {
        _host = host;
        // Computed once here, so every build returns the same bounds.
        _containerBounds = GetContainerBounds(type);
    }

    protected override IViewState BuildViewState()
    {
        return new SurfaceDividerState
        {
            Id = Id,
            ContainerBounds = _containerBounds
        };
    }
    private static SurfaceDividerContainerBounds? GetContainerBounds(SeparatorType type)
    {
        return type switch
        {
            SeparatorType.HorizontalShort => SurfaceDividerContainerBounds.All,
            _ => null
        };
    }
}
