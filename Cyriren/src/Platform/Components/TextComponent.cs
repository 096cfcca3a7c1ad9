/*
 * Renders a text with a style as a typography state, converting the text's style into a typography
 * variant and a color variant. A shared pre-line style is applied as decoration.
 */
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.Components;

internal class TextComponent : BaseComponent, IHidableComponent
{
    private ITextWithStyle _text;

    public TextComponent(ViewId viewId, ITextWithStyle text) : base(viewId)
    {
        _text = text;
        // The lambda returns the static style, so every instance is decorated with the same
        // object.
        Decorate(() => _style);
    }

    /// <summary>
    /// The text is cast with as, so a text that is not an Element passes null to IsHiddenElement.
    /// </summary>
    public bool Hidden => IsHiddenElement(_text as Element);

    protected override IViewState BuildViewState()
    {
        return new TypographyState
        {
            Id = Id,
            Text = _text.Text,
            Variant = _text.Style.ConvertToViewStateTypographyVariant(),
            ColorVariant = _text.Style.ConvertToViewStateTypographyColorVariant(),
        };
    }

    /// <summary>
    /// Shared by all instances. In CSS, pre-line keeps line breaks in the text while collapsing
    /// other runs of white space.
    /// </summary>
    private static Style _style = new Style(new Dictionary<string, object>()
    {
        { "white-space", "pre-line" },
    });
}
