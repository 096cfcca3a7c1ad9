/*
 * Turns a single date chosen in the view into a search token. A Change event whose string data
 * parses as a date sets the picker's value and builds a token. The token is committed to the
 * parent search selector, and the value is cleared only if the commit succeeds.
 */
using System;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Search;

namespace Cyriren.Platform.Controllers;

internal class DateTokenPickerInteractionController : BindingController<View, DateTokenPicker>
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
        if (@event.Type != ViewStateEventType.Change)
            return;

        if (@event.Data is not string dateString)
            return;

        // DateTime.TryParse reads the string using the current culture. Strings it cannot read are
        // ignored and leave Value untouched.
        if (!DateTime.TryParse(dateString, out var parsedDate))
            return;

        if (Element.BuildTokenDelegate == null)
            return;

        var dateOnly = parsedDate.ToDateOnly();
        Element.Value = dateOnly;
        var tokensSelector = Element.FindParent<SearchTokenSelector>();
        // If there is no parent selector, or the commit is refused, the chosen date stays on the
        // picker.
        if (tokensSelector?.CommitToken(Element.BuildTokenDelegate!(dateOnly)) ?? false)
            Element.Value = null;
    }
}
