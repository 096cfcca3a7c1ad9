/*
 * Four colours for calendar periods; Neutral is the zero default.
 */
namespace Cyriren.Presentation.Elements;

public enum CalendarPeriodColor
{
    Neutral,
    Success,
    Warning,
    Danger
}
