/*
 * Two-document processor page whose first panel selects merging pages and whose splitter starts at
 * one-to-one.
 */
using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Elements;

internal class DocumentMergerPage : DocumentProcessorPage
{
    /// <summary>
    /// GuardNull runs in the base argument list, so a null document throws ArgumentNullException
    /// before the base constructor runs, even though the base constructor accepts a null second
    /// document.
    /// </summary>
    public DocumentMergerPage(IDocument document1, IDocument document2) : base(GuardNull(document1, nameof(document1)), GuardNull(document2, nameof(document2)))
    {
        Panel1.Behaviour = DocumentPanelBehaviour.SelectMergingPage;
        Splitter.Position = DocumentProcessorSplitterPosition.OneToOne;
    }

    private static IDocument GuardNull(IDocument document, string argumentName)
    {
        if (document == null)
            throw new ArgumentNullException(argumentName);

        return document;
    }
}
