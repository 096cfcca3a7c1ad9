/*
 * Shows a dots progress animation, in the variant fixed at construction, for an element that can
 * report loading; its id is derived from the host's view id.
 */
using Cyriren.Presentation.Elements.Internal;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class LoadingIndicatorComponent : BaseComponent,
                                           IHidableComponent
{
    private readonly ILoading _element;

    private readonly DotsProgressVariant _variant;

    public LoadingIndicatorComponent(ViewId hostViewId, ILoading element, DotsProgressVariant variant)
        : base(IdEncoders.LoadingIndicator.Encode(hostViewId))
    {
        _element = element;
        _variant = variant;
    }

    /// <summary>
    /// Read live from IsLoading, so the indicator hides once loading ends without a rebuild.
    /// </summary>
    public bool Hidden => !_element.IsLoading;

    protected override IViewState BuildViewState()
    {
        return new DotsProgressState
        {
            Id = Id,
            Variant = _variant,
        };
    }
}
