using Cyriren.Platform.ViewStates;
using System;
using System.Collections.Generic;

namespace Cyriren.Platform.Components;

/// <summary>
/// Stacks layer components on top of a host component (CollectionView, for example).
/// Decorator skips rendering if there is no actual layer (all layers elements are hidden and marked as IHidable)
/// Layers.length++ if !(layer is hidden)
/// </summary>
internal class LayersDecorator : BaseComponent, IHidableComponent
{
    private readonly BaseComponent _host;

    public LayersDecorator(BaseComponent hostComponent, params BaseComponent[] layersComponents)
        : base(IdEncoders.Layers.Encode(hostComponent.Id))
    {
        _host = hostComponent;
        LayersComponents = new(layersComponents);
    }

    public bool Hidden => IsHiddenComponent(_host);

    /// <summary>
    /// With no visible layer the decorator takes the host's id, so the host is rendered directly
    /// and no layers wrapper appears; the id changes as layers show or hide.
    /// </summary>
    public override ViewId Id => HasLayers() ? base.Id : _host.Id;

    /// <summary>
    /// Will be shown as layers on top of host
    /// </summary>
    public List<BaseComponent> LayersComponents { get; }

    public override void Decorate(Func<Style> getStyle)
    {
        _host.Decorate(getStyle);
    }

    public override IEnumerable<IViewState> CollectViewStates()
    {
        // Same rule as Id: without a visible layer only the host's states are collected, keeping
        // states and ids consistent.
        if (HasLayers())
            return base.CollectViewStates();
        else
            return _host.CollectViewStates();
    }

    protected override IViewState BuildViewState()
    {
        List<ViewId> layers = new();

        for (int i = 0; i < LayersComponents.Count; i++)
        {
            // A layer counts unless it is hidable and hidden; layers that are not
            // IHidableComponent are always included.
            if (LayersComponents[i] is not IHidableComponent hidableLayerComponent || !hidableLayerComponent.Hidden)
            {
                layers.Add(LayersComponents[i].Id);
            }
        }

        // Layers keeps the order of LayersComponents, with hidden ones dropped; for example three
        // layers with the second hidden give two ids.
        return new LayersState { Id = Id, Host = _host.Id, Layers = layers };
    }

    public override IEnumerable<BaseComponent> GetChildren()
    {
        if (!HasLayers())
        {
            var hostChildren = _host.GetChildren();

            // A null child list from the host is treated as no children.
            if (hostChildren is null)
                yield break;

            foreach (BaseComponent component in hostChildren)
            {
                yield return component;
            }
        }
        else
        {
            for (int i = 0; i < LayersComponents.Count; i++)
            {
                if (LayersComponents[i] is not IHidableComponent hidableLayerComponent || !hidableLayerComponent.Hidden)
                {
                    yield return LayersComponents[i];
                }
            }

            // The host comes after the visible layers, so it is always the last child when layers
            // exist.
            yield return _host;
        }
    }

    /// <summary>
    /// At least one of layers isn't hidden
    /// </summary>
    private bool HasLayers()
    {
        for (int i = 0; i < LayersComponents.Count; i++)
        {
            // Returns on the first visible layer; an empty list gives false, so the host is shown
            // alone.
            if (LayersComponents[i] is not IHidableComponent hidableLayerComponent || !hidableLayerComponent.Hidden)
            {
                return true;
            }
        }

        return false;
    }
}
