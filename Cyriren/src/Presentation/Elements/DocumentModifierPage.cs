/*
 * Single-document processor page: passing null as the second document leaves Panel2 unset, and
 * Panel1 gets Modify behaviour.
 */
using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Elements;

internal class DocumentModifierPage : DocumentProcessorPage
{
    public DocumentModifierPage(IDocument document) : base(document, null)
    {
        Panel1.Behaviour = DocumentPanelBehaviour.Modify;
    }
}
