/*
 * Renders an element's caption as a primary label with a 12px bottom margin. Its id is encoded
 * from the element's view id, so it does not clash with the element's own id.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.Components;

sealed class CaptionDecorator : BaseComponent, IHidableComponent
{
    readonly ICaption _caption;

    /// <summary>
    /// The element must be bound to a view and implement ICaption, otherwise this throws.
    /// </summary>
    public CaptionDecorator(Element element) : this(element.BindedView!.Id, (ICaption)element)
    {
    }

    public CaptionDecorator(ViewId viewId, ICaption caption):base(IdEncoders.Caption.Encode(viewId))
    {
        _caption = caption;

        WithStyle(new Style().WithProperty("margin-bottom", "12px"));
    }

    /// <summary>
    /// Hidden when the caption is null or empty, or when the caption source is an Element that has
    /// an Expander.
    /// </summary>
    public bool Hidden => string.IsNullOrEmpty(_caption.Caption) || HasExpander();

    protected override IViewState BuildViewState()
    {
        return new TypographyState
        {
            Id = Id,
            Text = _caption.Caption,
            Variant = TypographyVariant.Label,
            ColorVariant = TypographyColorVariant.Primary
        };
    }

    private bool HasExpander()
    {
        return (_caption as Element)?.Expander != null;
    }
}
