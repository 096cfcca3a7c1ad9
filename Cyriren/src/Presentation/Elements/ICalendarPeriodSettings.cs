/*
 * Write-only settings that the dates collection returns for a period; unlike the per-date
 * settings, they have no holiday or weekend flags.
 */
using System.ComponentModel;


namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public interface ICalendarPeriodSettings
{
   public string? Caption { set; }
   public string? Hint { set; }
   public bool Disabled { set; }
   public CalendarDateCaptionStyle CaptionStyle { set; }
}
