/*
 * Y axis type for radar charts; it adds nothing to the inherited title.
 */
namespace Cyriren.Presentation.Elements.Charts
{
  public class ChartRadarAxisY : Axis
  {

  }
}
