/*
 * Keeps a combo button's SelectedModel and its items view's SelectedItemModel in sync in both
 * directions. Picking in the list writes straight to SelectedModel. Changes to SelectedModel or to
 * the item list are pushed back to the view on the main thread.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class ToolbarComboButtonController : Controller<ToolbarComboButton>
{
    protected override void Start()
    {
        Track(() => Element.ItemsView.SelectedItemModel, OnModelChanged);
        Track(() => Element.SelectedModel, ScheduleUpdateSelection);
        Track(Element.ItemsView.Items, ScheduleUpdateSelection);

        ScheduleUpdateSelection();
    }

    private void OnModelChanged()
    {
        Element.SelectedModel = Element.ItemsView.SelectedItemModel;
    }

    private bool _scheduled;

    private void ScheduleUpdateSelection()
    {
        // Several changes in one pass collapse into a single dispatched update, which reads
        // SelectedModel when it runs.
        if(_scheduled)
        {
            return;
        }

        _scheduled = true;

        Dispatcher.RunOnMainThread(() =>
        {
            _scheduled = false;
            UpdateSelection();
        });
    }

    private void UpdateSelection()
    {
        Element.ItemsView.SelectedItemModel = Element.SelectedModel; 
    }
}
