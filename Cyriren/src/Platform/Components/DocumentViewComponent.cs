/*
 * Shows a document view's source in a PDF viewer. When there is no source, it falls back to an
 * empty base64 PDF data URI, so Src is never null.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

class DocumentViewComponent : BaseElementComponent<DocumentView>
{
    public DocumentViewComponent(DocumentView documentView) : base(documentView)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new PdfViewState
        {
            Id = Id,
            Src = Element.DocumentSource?.Source.ToHtmlImageSource() ?? "data:application/pdf;base64,"
        };
    }
}
