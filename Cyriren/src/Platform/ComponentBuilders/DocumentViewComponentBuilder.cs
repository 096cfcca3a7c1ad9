using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Builds the PDF view of a document view.
/// </summary>
internal class DocumentViewComponentBuilder : ComponentBuilder<DocumentView>
{
    protected override BaseComponent BuildComponent()
    {
        return new DocumentViewComponent(Element);
    }
}
