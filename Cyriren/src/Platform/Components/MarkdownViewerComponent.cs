using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The markdown text goes to the rich text viewer as it is; null is sent as an empty string.
/// </summary>
internal class MarkdownViewerComponent : BaseElementComponent<MarkdownViewer>
{
    public MarkdownViewerComponent(MarkdownViewer viewer) : base(viewer)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new RichTextViewerState
        {
            Id = Id,
            Value = Element.Markdown ?? string.Empty
        };
    }
}
