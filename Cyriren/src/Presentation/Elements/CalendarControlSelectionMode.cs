/*
 * Selection modes for a calendar control: several periods, or one date.
 */
using Cyriren.Platform.ViewStates;


namespace Cyriren.Presentation.Elements
{
    internal enum CalendarControlSelectionMode
    {
        MultiplePeriods,
        SingleDate,
    }
}
