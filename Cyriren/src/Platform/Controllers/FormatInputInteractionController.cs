namespace Cyriren.Platform.Controllers;

/// <summary>
/// Runs before the plain input controller so the formatted text is set first.
/// </summary>
[RunsBeforeTypes(typeof(InputViewInteractionController))]
class FormatInputInteractionController : BindingController<View, FormatInput> {
    protected override void Start() {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish() {
        View.ViewStateEvent -= OnViewStateEvent;

        base.Finish();
    }
    
    private void OnViewStateEvent(ViewStateEvent @event) {
        if (@event.Type != ViewStateEventType.Change) return;
        if (@event.Data is not FormattableFieldChangedEventData data) return;
        
        // A value still holding the mask symbol is incomplete, so the formatted text is cleared
        // instead of keeping a partial entry.
        if (!data.FormattedValue.Contains(Element.MaskSymbol)) {
            Element.FormattedText = data.FormattedValue;
        } else {
            Element.FormattedText = null;
        }
    }
}
