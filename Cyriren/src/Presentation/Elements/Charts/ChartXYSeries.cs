/*
 * Series type for XY charts, with no members beyond the base series.
 */
namespace Cyriren.Presentation.Elements.Charts
{
  public class ChartXYSeries : Series
  {

  }
}
