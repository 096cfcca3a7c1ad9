/*
 * Caption colors a calendar date may use; Default is zero, the unset value.
 */
namespace Cyriren.Presentation.Elements;

public enum CalendarDateCaptionStyle
{
   Default,
   Green,
   Orange,
   Red,
}
