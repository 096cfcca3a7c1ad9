/*
 * Base for chart axes, giving every axis kind a settable title.
 */
namespace Cyriren.Presentation.Elements.Charts
{
  public abstract class Axis
  {
    public string Title { get; set; }
  }
}
