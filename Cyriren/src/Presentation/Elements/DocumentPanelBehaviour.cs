/*
 * Interaction modes for a document panel: viewing, rotating, modifying, merging and inserting
 * pages.
 */
namespace Cyriren.Presentation.Elements;

internal enum DocumentPanelBehaviour
{
    View=0,
    ViewAndRotate,
    Modify,
    SelectMergingPage,
    Merge,
    SelectInsertPages,
}
