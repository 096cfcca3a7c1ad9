/*
 * One chart point pairing an argument of any type with a decimal value; both stay settable after
 * construction.
 */
namespace Cyriren.Presentation.Elements.Charts
{
  public class SeriesPoint
  {
    public SeriesPoint(object argument, decimal value)
    {
      Argument = argument;
      Value = value;
    }

    public object Argument { get; set; }
    public decimal Value { get; set; }
  }
}
