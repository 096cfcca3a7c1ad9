using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Read-only rich text; the caption is rendered separately by the builder.
/// </summary>
internal class RichTextFieldComponent : BaseElementComponent<RichTextField>
{
    public RichTextFieldComponent(RichTextField field) : base(field)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new RichTextViewerState
        {
            Id = Id,
            Value = Element.Html
        };
    }
}
