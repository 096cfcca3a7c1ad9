/*
 * Radar chart whose Y axis is a settable property, null until assigned.
 */
namespace Cyriren.Presentation.Elements.Charts
{
  public class ChartRadar : Chart
  {
    public ChartRadarAxisY AxisY { get; set; }
  }
}
