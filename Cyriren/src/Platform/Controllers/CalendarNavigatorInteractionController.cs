namespace Cyriren.Platform.Controllers;

class CalendarNavigatorInteractionController : BindingController<View, CalendarNavigator> {
    protected override void Start() {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish() {
        View.ViewStateEvent -= OnViewStateEvent;

        base.Finish();
    }
    
    private void OnViewStateEvent(ViewStateEvent @event) {
        // Only change events matter here.
        if (@event.Type != ViewStateEventType.Change) return;

        string? value = @event.Data?.ToString();

        // An empty or unparsable value clears the selection rather than keeping the old date.
        if (value.IsNullOrEmpty() ||
            !DateTime.TryParse(value, out DateTime date)) {
            Element.SelectedDate = null;
            return;
        }
      
        // Only the date part is kept once the value is turned into a DateOnly.
        Element.SelectedDate = date.ToDateOnly();
    }
}
