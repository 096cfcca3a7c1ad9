/*
 * Copies a phone field's formatted value from view change events into the bound PhoneInput,
 * subscribing in Start and unsubscribing in Finish. The attribute orders it ahead of
 * InputViewInteractionController.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers {
    [RunsBeforeTypes(typeof(InputViewInteractionController))]
    class PhoneInputInteractionController : BindingController<View, PhoneInput> {
        protected override void Start()
        {
            View.ViewStateEvent += OnViewStateEvent;
        }

        protected override void Finish()
        {
            View.ViewStateEvent -= OnViewStateEvent;
            base.Finish();
        }

        void OnViewStateEvent(ViewStateEvent @event) {
            if (@event.Type == ViewStateEventType.Change) {
                if (@event.Data is PhoneFieldChangedEventData data) {
                    // A value that still holds the mask symbol counts as incomplete, so
                    // FormattedText becomes null rather than a partial number.
                    if (!data.FormattedValue.Contains(Element.MaskSymbol)) {
                        Element.FormattedText = data.FormattedValue;
                    }
                    else {
                        Element.FormattedText = null;
                    }
                }
            }
        }
    }
}
