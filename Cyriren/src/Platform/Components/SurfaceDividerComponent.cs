/*
 * Turns a separator element into a surface divider state. Only the HorizontalShort separator type
 * sets container bounds, to All; every other type leaves them null.
 */
using System;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using SurfaceDividerContainerBounds = Cyriren.Platform.ViewStates.SurfaceDividerContainerBounds;

namespace Cyriren.Platform.Components;

internal class SurfaceDividerComponent : BaseElementComponent<Separator>
{
    private readonly Separator _separator;

    public SurfaceDividerComponent(Separator separator) : base(separator)
    {
        _separator = separator;
    }

    protected override IViewState BuildViewState()
    {
        return new SurfaceDividerState
        {
            Id = Id,
            ContainerBounds = GetContainerBounds(_separator)
        };
    }

    /// <summary>
    /// This is the same mapping as in SurfaceDividerDecorator, but here it reads the separator's
    /// type at each build instead of fixing it at construction.
    /// </summary>
    private static SurfaceDividerContainerBounds? GetContainerBounds(Separator separator)
    {
        return separator.Type switch
        {
            SeparatorType.HorizontalShort => SurfaceDividerContainerBounds.All,
            _ => null
        };
    }
}
