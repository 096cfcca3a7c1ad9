/*
 * X axis type for XY charts; it adds nothing to the inherited title.
 */
namespace Cyriren.Presentation.Elements.Charts
{
  public class ChartXYAxisX : Axis
  {

  }
}
