/*
 * Keeps a document panel's selection mode and behaviour consistent. A Behaviour change maps to a
 * SelectionMode in UpdateSelectionState. A change in the selected pages runs UpdateBehaviour,
 * which hides remove buttons in ViewAndRotate mode and otherwise flips between SelectMergingPage
 * and Merge as pages are selected or cleared. _previousBehaviour records the mode UpdateBehaviour
 * last saw, so a flip happens only from the expected starting mode.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class DocumentPanelBehaviourController : Controller<DocumentPanel>
{
    /// <summary>
    /// The last behaviour UpdateBehaviour acted on; it is seeded in Start before any selection
    /// change arrives.
    /// </summary>
    DocumentPanelBehaviour _previousBehaviour;

    protected override void Start()
    {
        Track(() => Element.Behaviour, UpdateSelectionState);
        Track(Element.SelectedPages, UpdateBehaviour);

        _previousBehaviour = Element.Behaviour;

        UpdateSelectionState();
    }

    private void UpdateBehaviour()
    {
        if (Element.Behaviour == DocumentPanelBehaviour.ViewAndRotate)
        {
            foreach (var page in Element.SelectedPages)
            {
                page.RemoveButton.Hide("view");
            }
        }
        else
        {
            // Selecting a page while picking the merge page moves the panel to Merge; the tracked
            // Behaviour change then re-runs UpdateSelectionState.
            if (Element.SelectedPages.Count > 0 && _previousBehaviour == DocumentPanelBehaviour.SelectMergingPage)
            {
                _previousBehaviour = DocumentPanelBehaviour.Merge;
                Element.Behaviour = DocumentPanelBehaviour.Merge;
            }
            else
            if (Element.SelectedPages.Count == 0 && _previousBehaviour == DocumentPanelBehaviour.Merge)
            {
                // Clearing the selection while in Merge goes back to SelectMergingPage, so the two
                // modes follow the selection.
                _previousBehaviour = DocumentPanelBehaviour.SelectMergingPage;
                Element.Behaviour = DocumentPanelBehaviour.SelectMergingPage;
            }
            else
            {
                // Any other case only records the current mode; for example, a selection change in
                // Modify leaves Behaviour alone.
                _previousBehaviour = Element.Behaviour;
            }
        }
    }

    private void UpdateSelectionState()
    {
        var behaviour = Element.Behaviour;

        switch (behaviour)
        {
            // Only SelectInsertPages allows many pages. The four other named behaviours allow one
            // page, and any other value disables selection.
            case DocumentPanelBehaviour.SelectInsertPages:
                Element.SelectionMode = DocumetPageSelectionMode.ManyItems;
                break;
            case DocumentPanelBehaviour.Merge:
                Element.SelectionMode = DocumetPageSelectionMode.OneItem;
                break;
            case DocumentPanelBehaviour.SelectMergingPage:
                Element.SelectionMode = DocumetPageSelectionMode.OneItem;
                break;
            case DocumentPanelBehaviour.Modify:
                Element.SelectionMode = DocumetPageSelectionMode.OneItem;
                break;
            case DocumentPanelBehaviour.ViewAndRotate:
                Element.SelectionMode = DocumetPageSelectionMode.OneItem;
                break;
            default:
                Element.SelectionMode = DocumetPageSelectionMode.Disabled;
                break;
        }
    }
}
