using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class RichTextEditorComponent : BaseElementComponent<RichTextEditor>
{
    public RichTextEditorComponent(RichTextEditor editor) : base(editor)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new RichTextEditorState
        {
            Id = Id,
            Value = Element.Html,
            Label = Element.Caption,
            Attention = !Element.ValidationState.IsValid
        };
    }
}
