using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Elements;

internal class DocumentViewerPage : DocumentProcessorPage
{
    public DocumentViewerPage(IDocument document1, IDocument document2) : base(document1, document2)
    {
        Panel1.Behaviour = DocumentPanelBehaviour.View;
        if (Panel2 != null)
            Panel2.Behaviour = DocumentPanelBehaviour.View;
    }

    /// <summary>
    /// True only for the ViewAndRotate behaviour, so any other behaviour, including Modify, reads as
    /// false.
    /// </summary>
    public bool AllowRotatePages
    {
        get => Panel1.Behaviour == DocumentPanelBehaviour.ViewAndRotate;
        set
        {
            // Panel2 always mirrors Panel1 when it exists.
            Panel1.Behaviour = value ? DocumentPanelBehaviour.ViewAndRotate : DocumentPanelBehaviour.View;
            if (Panel2 != null)
                Panel2.Behaviour = Panel1.Behaviour;
        }
    }
}
