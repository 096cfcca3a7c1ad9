/*
 * Turns a date range picked in the view into a search token. On a Change event carrying a
 * DateRange, it stores the period on the picker and builds a token with the picker's delegate. It
 * then commits the token to the nearest parent SearchTokenSelector, and a successful commit clears
 * the picker again.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Search;
using DatePeriod = Cyriren.Presentation.DatePeriod;

namespace Cyriren.Platform.Controllers;

internal class DatePeriodTokenPickerInteractionController : BindingController<View, DatePeriodTokenPicker>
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

        if (@event.Data is not DateRange dateRange)
            return;

        // This check runs before Value is set, so a picker with no token builder keeps its
        // previous value.
        if (Element.BuildTokenDelegate == null)
            return;

        var datePeriod = new DatePeriod(dateRange.From.ToDateOnly(), dateRange.To.ToDateOnly());
        Element.Value = datePeriod;
        var tokensSelector = Element.FindParent<SearchTokenSelector>();
        if (tokensSelector?.CommitToken(Element.BuildTokenDelegate!(datePeriod)) ?? false)
            Element.Value = null;
    }
}
