using System.Linq;
using Cyriren.Presentation;

namespace Cyriren.Platform.Controllers;

class CalendarPeriodsEditorInteractionController : BindingController<View, CalendarPeriodsEditor> {
    protected override void Start() {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish() {
        View.ViewStateEvent -= OnViewStateEvent;

        base.Finish();
    }
    
    private void OnViewStateEvent(ViewStateEvent @event) {
        if (@event.Type != ViewStateEventType.Change) return;

        // Data that is not a DateRange array yields null, which is passed to SetValue as a null
        // value.
        var ranges = @event.Data as DateRange[];
     
        // Each range becomes a date-only period, so any time of day is discarded.
        Element.SetValue(ranges?.Select(x => new DatePeriod(x.From.ToDateOnly(), x.To.ToDateOnly())).ToArray());
    }
}
