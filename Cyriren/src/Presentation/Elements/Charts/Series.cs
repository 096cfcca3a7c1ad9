/*
 * Base for chart series: a legend text, an optional colour where null means none was set, and an
 * observable list of points that starts empty.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements.Charts
{
  public abstract class Series
  {
    public string Legend { get; set; }
    public Color? Color { get; set; }

    public ObservableCollection<SeriesPoint> Items { get; } = new ObservableCollection<SeriesPoint>();
  }
}
