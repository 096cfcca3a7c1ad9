/*
 * XY chart whose two axes are created with the chart; they can be edited but not replaced.
 */
namespace Cyriren.Presentation.Elements.Charts
{
  public class ChartXY : Chart
  {
    public ChartXYAxisX AxisX { get; } = new ChartXYAxisX();
    public ChartXYAxisY AxisY { get; } = new ChartXYAxisY();
  }
}
