/*
 * Series type for radar charts, with no members beyond the base series.
 */
namespace Cyriren.Presentation.Elements.Charts
{
  public class ChartRadarSeries : Series
  {

  }
}
