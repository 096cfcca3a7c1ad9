/*
 * Collects a form's field values into the element's Value dictionary, keyed by input id, as change
 * events arrive from the view. Only InputValueChanged events are handled.
 */
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class HtmlFormEventsHandlerController : BindingController<View, HtmlForm>
{
    protected override void Start()
    {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish()
    {
        View.ViewStateEvent -= OnViewStateEvent;
        base.Finish();
    }

    private void OnViewStateEvent(ViewStateEvent @event)
    {
        switch (@event.Type)
        {
            case ViewStateEventType.InputValueChanged:
                OnInputValueChanged((HtmlFormInputValueChangedEventData)@event.Data);
                break;
        }
    }

    private void OnInputValueChanged(HtmlFormInputValueChangedEventData eventData)
    {
        // A new dictionary is built from the current one, so Value receives a fresh instance and a
        // null Value starts from empty. Blank or whitespace input removes the field: with {name:
        // "a"}, a value of " " for name gives {}.
        var result = new Dictionary<string, string>(Element.Value ?? new Dictionary<string, string>());
        if (string.IsNullOrWhiteSpace(eventData.Value))
            result.TryRemove(eventData.Id);
        else
            result[eventData.Id] = eventData.Value;

        Element.Value = result;
    }
}
