/*
 * Wraps a text field in a box whose id is the field's view id encoded by the box encoder. The box
 * is given a caption decorator first and then the text component.
 */
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class TextBoxComponent : BaseContentComponent
{
    public TextBoxComponent(TextField textField) : base(IdEncoders.Box.Encode(GetViewId(textField)))
    {
        // The caption and text are built from the raw view id, while the box itself takes the
        // encoded id.
        var viewId = GetViewId(textField);

        AddContent(new CaptionDecorator(viewId, textField),
            new TextComponent(viewId, textField));
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new BoxState
        {
            Id = Id,
            Content = content
        };
    }
}
