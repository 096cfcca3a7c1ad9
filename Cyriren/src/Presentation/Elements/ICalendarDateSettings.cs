/*
 * Holds one calendar date's display settings, each both readable and writable.
 */
using System.ComponentModel;


namespace Cyriren.Presentation.Elements;

/// <summary>
/// Hidden from editor completion lists, but still usable when referenced directly.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public interface ICalendarDateSettings
{
   public string? Caption { get; set; }
   public string? Hint { get; set; }
   public bool Disabled { get; set; }
   public bool Holiday { get; set; }
   public bool Weekend { get; set; }
   public CalendarDateCaptionStyle CaptionStyle { get; set; }
}
