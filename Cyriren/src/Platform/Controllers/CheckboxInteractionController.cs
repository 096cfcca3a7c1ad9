namespace Cyriren.Platform.Controllers;

class CheckboxInteractionController : BindingController<View, Checkbox> {
    protected override void Start() {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish() {
        View.ViewStateEvent -= OnViewStateEvent;

        base.Finish();
    }
    
    private void OnViewStateEvent(ViewStateEvent @event) {
        if (@event.Type != ViewStateEventType.Change) return;
        
        // The cast assumes change data is a boolean; null or another type throws here.
        Element.Value = (bool) @event.Data!;
    }
}
