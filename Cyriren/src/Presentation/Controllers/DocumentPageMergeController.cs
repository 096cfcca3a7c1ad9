/*
 * Lets a page in the first panel of a merger page take pages selected in the second panel and
 * insert them before or after itself. A start button records which side was chosen and switches
 * the second panel into page selection. The selection count feeds the insert counts on the merge
 * buttons, and changes to those counts or to this page's selection trigger a batched refresh of
 * the buttons. Complete moves the selected pages into the first document, removes them from the
 * second, and registers one undo/redo action for the whole batch. Complete and Stop both reset the
 * merge state.
 */
using Cyriren.Presentation.Elements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Controllers
{
    class DocumentPageMergeController : Controller<DocumentPageElement>
    {
        DocumentMergerPage _page;
        private bool _topMergeStarted;
        private bool _bottomMergeStarted;
        bool _scheduled;
        protected override void Start()
        {
            var page = Element.FindParent<DocumentMergerPage>();
            var panel = Element.FindParent<DocumentPanel>();
            // Pages outside a merger page, or in its second panel, only hide the start buttons.
            // They subscribe to nothing and leave _page null.
            if (page is null || page.Panel1 != panel)
            {
                Element.StartMergeBeforeButton.Hide("panel style");
                Element.StartMergeAfterButton.Hide("panel style");
                return;
            }

            _page = page;

            Track(() => Element.Selected, ScheduleUpdateButtonsState);
            Track(() => Element.TopMergeButton.CompleteMergeButton.NumberOfPagesToInsert, ScheduleUpdateButtonsState);
            Track(() => Element.BottomMergeButton.CompleteMergeButton.NumberOfPagesToInsert, ScheduleUpdateButtonsState);
            // Follows the second panel's selection, so the insert counts shown on the merge
            // buttons stay current.
            Track(_page.Panel2.SelectedPages, UpdateInsretPagesCount);

            Element.StartMergeBeforeButton.Hit += OnStartMergeButtonClick;
            Element.StartMergeAfterButton.Hit += OnStartMergeButtonClick;
            Element.TopMergeButton.CompleteMergeButton.Hit += OnCompleteMergeButtonClick;
            Element.BottomMergeButton.CompleteMergeButton.Hit += OnCompleteMergeButtonClick;
            Element.TopMergeButton.StopMergeButton.Hit += OnStopMergeButtonClick;
            Element.BottomMergeButton.StopMergeButton.Hit += OnStopMergeButtonClick;

            UpdateButtonsState();
        }

        protected override void Finish()
        {
            Element.StartMergeBeforeButton.Hit -= OnStartMergeButtonClick;
            Element.StartMergeAfterButton.Hit -= OnStartMergeButtonClick;
            Element.TopMergeButton.CompleteMergeButton.Hit -= OnCompleteMergeButtonClick;
            Element.BottomMergeButton.CompleteMergeButton.Hit -= OnCompleteMergeButtonClick;
            Element.TopMergeButton.StopMergeButton.Hit -= OnStopMergeButtonClick;
            Element.BottomMergeButton.StopMergeButton.Hit -= OnStopMergeButtonClick;
            base.Finish();
        }

        private void OnStartMergeButtonClick(object? sender, EventArgs e)
        {
            // At most one flag is set, depending on which start button sent the hit.
            _topMergeStarted = sender == Element.StartMergeBeforeButton;
            _bottomMergeStarted = sender == Element.StartMergeAfterButton;
            _page.Panel2.Behaviour = DocumentPanelBehaviour.SelectInsertPages;
            UpdateButtonsState();
        }

        private async void OnCompleteMergeButtonClick(object? sender, EventArgs e)
        {
            // A top merge inserts at this page's index and a bottom merge one after it. For
            // example, with this page at index 2, a bottom merge inserts its first page at 3.
            var pageIndex = _page.Panel1.Pages.IndexOf(Element.Page);
            if (_bottomMergeStarted)
                pageIndex += 1;

            var undoRedoActions = new List<Tuple<Func<Task>, Func<Task>>>();

            // ToList takes a snapshot, so the loop does not run over the live selection while
            // pages are removed from the second document.
            foreach (var selectedPage in _page.Panel2.SelectedPages.ToList())
            {
                var oldPage = selectedPage.Page;
                var newPage = await _page.Panel1.Document.MergePage(pageIndex, oldPage);
                var newIndex = pageIndex;
                // The old index is taken before removal, so undo can reinsert the page at its
                // original position.
                var oldIndex = _page.Panel2.Document.Pages.IndexOf(oldPage);
                _page.Panel2.Document.Pages.Remove(oldPage);

                undoRedoActions.Add(Tuple.Create<Func<Task>, Func<Task>>(() =>
                {
                    _page.Panel1.Document.Pages.Remove(newPage);
                    _page.Panel2.Document.Pages.Insert(oldIndex, oldPage);
                    return Task.FromResult(true);
                },
                () =>
                {
                    _page.Panel2.Document.Pages.Remove(oldPage);
                    _page.Panel1.Document.Pages.Insert(newIndex, newPage);
                    return Task.FromResult(true);
                }));

                // Each later page goes right after the previous one, keeping selection order.
                // Three pages starting at index 3 land at 3, 4 and 5.
                ++pageIndex;
            }

            // Undo replays the steps in reverse, so the indexes recorded for earlier pages are
            // still valid when each page goes back. Redo replays them in order.
            _page.UndoRedoManager.RegisterAction(
                async () =>
                {
                    for (int i = undoRedoActions.Count - 1; i >= 0; i--)
                        await undoRedoActions[i].Item1();
                },
                async () =>
                {
                    for (int i = 0; i < undoRedoActions.Count; i++)
                        await undoRedoActions[i].Item2();
                });

            // Completion resets the state the same way Stop does and returns the second panel to
            // viewing.
            _topMergeStarted = false;
            _bottomMergeStarted = false;
            _page.Panel2.Behaviour = DocumentPanelBehaviour.View;
            Element.Selected = false;
            UpdateButtonsState();
        }
        private void OnStopMergeButtonClick(object? sender, EventArgs e)
        {
            _topMergeStarted = false;
            _bottomMergeStarted = false;
            _page.Panel2.Behaviour = DocumentPanelBehaviour.View;
            Element.Selected = false;
            UpdateButtonsState();
        }

        /// <summary>
        /// Collapses a burst of tracked changes into one refresh after a 1 ms delay. Calls that
        /// arrive while a refresh is pending return at once.
        /// </summary>
        private async void ScheduleUpdateButtonsState()
        {
            if (_scheduled) return;
            _scheduled = true;
            await Task.Delay(1);
            _scheduled = false;
            UpdateButtonsState();
        }

        private void UpdateButtonsState()
        {
            // The start buttons are set under two reason keys: selection state here and merge
            // below.
            Element.StartMergeBeforeButton.ShowIfTrueOrHide(Element.Selected, "selection state");
            Element.StartMergeAfterButton.ShowIfTrueOrHide(Element.Selected, "selection state");

            var mergeStarted = _topMergeStarted || _bottomMergeStarted;

            Element.RotateLeftButton.HideIfTrueOrShow(mergeStarted, "merge");
            Element.RotateRightButton.HideIfTrueOrShow(mergeStarted, "merge");
            Element.RemoveButton.HideIfTrueOrShow(mergeStarted, "merge");
            Element.StartMergeBeforeButton.HideIfTrueOrShow(mergeStarted, "merge");
            Element.StartMergeAfterButton.HideIfTrueOrShow(mergeStarted, "merge");

            // With no merge in progress, the insert counts are zeroed and both merge panels are
            // hidden.
            if (mergeStarted == false)
            {
                Element.TopMergeButton.CompleteMergeButton.NumberOfPagesToInsert = 0;
                Element.BottomMergeButton.CompleteMergeButton.NumberOfPagesToInsert = 0;
                Element.TopMergeButton.Hide();
                Element.BottomMergeButton.Hide();
                _topMergeStarted = false;
                _bottomMergeStarted = false;
                return;
            }

            if (_topMergeStarted)
            {
                Element.TopMergeButton.ShowAndEnable();
                Element.BottomMergeButton.Hide();

                // With no pages selected, only Stop and the prompt are offered. Once pages are
                // selected, only Complete is shown.
                if (Element.TopMergeButton.CompleteMergeButton.NumberOfPagesToInsert == 0)
                {
                    Element.TopMergeButton.CompleteMergeButton.Hide();
                    Element.TopMergeButton.StopMergeButton.ShowAndEnable();
                    Element.TopMergeButton.Prompting.ShowAndEnable();
                }
                else
                {
                    Element.TopMergeButton.CompleteMergeButton.ShowAndEnable();
                    Element.TopMergeButton.StopMergeButton.Hide();
                    Element.TopMergeButton.Prompting.Hide();
                }
                return;
            }

            if (_bottomMergeStarted)
            {
                Element.TopMergeButton.Hide();
                Element.BottomMergeButton.ShowAndEnable();

                if (Element.BottomMergeButton.CompleteMergeButton.NumberOfPagesToInsert == 0)
                {
                    Element.BottomMergeButton.CompleteMergeButton.Hide();
                    Element.BottomMergeButton.StopMergeButton.ShowAndEnable();
                    Element.BottomMergeButton.Prompting.ShowAndEnable();
                }
                else
                {
                    Element.BottomMergeButton.CompleteMergeButton.ShowAndEnable();
                    Element.BottomMergeButton.StopMergeButton.Hide();
                    Element.BottomMergeButton.Prompting.Hide();
                }
                return;
            }
        }
        private void UpdateInsretPagesCount()
        {
            // Both sides get the same count, but only the side of the active merge is visible.
            Element.TopMergeButton.CompleteMergeButton.NumberOfPagesToInsert = _page.Panel2.SelectedPages.Count;
            Element.BottomMergeButton.CompleteMergeButton.NumberOfPagesToInsert = _page.Panel2.SelectedPages.Count;
        }
    }
}
