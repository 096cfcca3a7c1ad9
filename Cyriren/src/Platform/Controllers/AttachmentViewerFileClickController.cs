namespace Cyriren.Platform.Controllers;

class AttachmentViewerFileClickController : BindingController<View, IAttachmentsControl> {
    protected override void Start() {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish() {
        View.ViewStateEvent -= OnViewStateEvent;

        base.Finish();
    }
    
    private void OnViewStateEvent(ViewStateEvent @event) {
        // Only file clicks are handled; other event types are left to other subscribers.
        if (@event.Type != ViewStateEventType.FileClick) return;
        
        // Events with no file or an id that is not a Guid are dropped without error.
        if (@event.Data is not FileClickEventData data ||
            data.File == null                          ||
            !Guid.TryParse(data.File.Id, out Guid id)) return;
            
        Element.HitAttachment(id);
    }
}
