namespace Cyriren.Platform.Controllers;

/// <summary>
/// A day the client picks on the year's calendar is selected as a hit on that day selects it.
/// </summary>
class CalendarNavigationControlInteractionController : BindingController<View, CalendarNavigationControl> {
    protected override void Start() {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish() {
        View.ViewStateEvent -= OnViewStateEvent;

        base.Finish();
    }

    private void OnViewStateEvent(ViewStateEvent @event) {
        if (@event.Type != ViewStateEventType.Change || !DateTime.TryParse(@event.Data?.ToString(), out DateTime date)) return;

        Element.OnDateSelected?.Invoke(date.Date);
    }
}
